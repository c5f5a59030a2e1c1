// Stand-in for the maker's CommonModuleLib library (not available): time-line helpers, written from how src uses them.
using System;
using CommonLib;
using CommonLib.Channels;

namespace CommonModuleLib.TimeLine
{
    public static class TimeLineCommonFuction
    {
        // The wall-clock end of the repeated hour when the recorder's time zone leaves daylight saving in that year;
        // 1970-01-01 when it has none.
        public static SYSTEM_TIME GetDaylightSavingEndTime(Guid recorderUuid, int nYear)
        {
            BaseComponent recorder = DataCenter.GetInstance().GetChannel(recorderUuid) as BaseComponent;
            if (recorder != null && recorder.m_TimeZone != null && nYear > 1 && nYear < 9999)
            {
                DateTime t = new DateTime(nYear, 1, 1);
                bool bPrevDST = recorder.m_TimeZone.IsDaylightSavingTime(t);
                for (; t.Year == nYear; t = t.AddHours(1))
                {
                    bool bDST = recorder.m_TimeZone.IsDaylightSavingTime(t);
                    if (bPrevDST && !bDST)
                        return new SYSTEM_TIME(t.AddHours(1));
                    bPrevDST = bDST;
                }
            }
            return new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
        }
    }
}
