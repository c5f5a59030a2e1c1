// Stand-in for the maker's CommonLib library (not available): data classes carried in requests and events
// (CommonLib.Control), written from how src uses them.
using System;
using System.Collections.Generic;

namespace CommonLib.Control
{
    public class Log : BaseObj
    {
        public string m_nLogID = "";
        public LOG_TYPE m_nType;
        public CONFIRM_STATUS m_nStatus;
        public Guid m_DeviceUuid;
        public DateTime m_tTime;
        public DateTime m_tLocalTime;
        public DateTime m_tConfirmTime;
        // device time as seconds since 1970 (UTC); PlayTimeTick, when not 0, is the time to play from
        public uint m_nDeviceTime;
        public uint PlayTimeTick;
        public uint m_nKeyword;
        public string m_strKeyword = "";
        public string m_strDescription = "";
        public string m_strUser = "";
        public object m_evtExtraInfo;

        public Log Copy() => (Log)MemberwiseClone();
    }

    public class LogQuery : BaseObj
    {
        public class LogTypeInfo
        {
            public LOG_TYPE m_nType;
            public LogTypeInfo() { }
            public LogTypeInfo(LOG_TYPE nType) { m_nType = nType; }
        }

        // count of matching logs per type
        public class LogResCount
        {
            public LOG_TYPE m_nType;
            public uint m_nCount;
            public uint m_nNewCount;
        }

        public DateTime m_tStart;
        public DateTime m_tEnd;
        public CONFIRM_TIME_TYPE m_nTimeType;
        public bool m_bLocalTime;
        public List<Guid> m_lstDevUuid = new List<Guid>();
        public List<Guid> m_lstDevUuidforAllCh = new List<Guid>();
        public List<LogTypeInfo> m_lstEvtTypeInfo = new List<LogTypeInfo>();
        public CONFIRM_STATUS m_nStatus;
        public uint m_nKeyword;
        public string m_strKeyword = "";
        public string m_strUser = "";
        public int m_nSubType;
        public bool m_bReport;
        public bool m_bHistory;
        public string m_nLogUID = "";
        public bool m_bLogBackup;
        public string m_strLogBackupFileName = "";
        public string m_strLogBackupFilePath = "";
        // paging: the request asks m_nResCount rows from m_nResStartIndex; the answer fills the rest
        public uint m_nResStartIndex;
        public long m_nResCount;
        public uint m_nTotalCount;
        public List<Log> m_lstLog = new List<Log>();
        public List<LogResCount> m_lstResCount = new List<LogResCount>();
        public string m_xmlBuffer = "";
    }

    public class EventInfo : BaseObj
    {
        public LOG_TYPE m_nLogType;
        public UNIT_TYPE m_nUnitType;
        public string m_strName = "";
        public string m_strDescription = "";
        public bool m_bEventAction;
        public bool m_bDisplay = true;
        public int m_nPriority;
    }

    // the site's event types
    public class EventTable : BaseObj
    {
        public List<EventInfo> m_lstEventInfo = new List<EventInfo>();

        public void Add(EventInfo info) { m_lstEventInfo.Add(info); }
        public EventInfo Get(LOG_TYPE nType) => m_lstEventInfo.Find(e => e.m_nLogType == nType);
        public List<EventInfo> GetList() => new List<EventInfo>(m_lstEventInfo);
        public List<EventInfo> GetList(UNIT_TYPE nUnitType) => m_lstEventInfo.FindAll(e => e.m_nUnitType == nUnitType);
    }

    public class MediaReq : BaseObj
    {
        public class TimeInfo
        {
            public SYSTEM_TIME m_tStart;
        }

        public Guid ParentUuid;
        public uint m_nScreenID;
        public uint m_nTileID;
        public int m_nTrackID;
        public STREAM_TYPE m_nStreamType;
        public List<TimeInfo> m_lstTime = new List<TimeInfo>();
    }

    public class MultiPasswordInfo
    {
        public List<string> AdditionalPasswordList = new List<string>();
    }

    // asks for (or gives back) the right to search/play a recorder's media
    public class SearchAuthority : BaseObj
    {
        public STREAM_TYPE m_nStreamType;
        public MultiPasswordInfo m_MultiPasswordInfo = new MultiPasswordInfo();
    }

    public class TileStatus : BaseObj
    {
        public Guid m_DeviceUuid;
        public Guid m_CamUuid;
        public bool m_bMediaOpen;
        public bool m_bNoData;
        // the user may not play this tile's camera
        public bool m_bNoRight;
        public float m_fDzRatio = 1.0f;
        // low byte: highest forward speed, next byte: highest backward speed
        public int m_nPlaySpeedCapV2;
    }

    public class ShowViewer : BaseObj
    {
        public MAN_TYPE m_nManType;
        public bool m_bShow;
    }

    public class SearchOverlapTrack : BaseObj
    {
        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public List<int> m_lstTrackID = new List<int>();
    }
}
