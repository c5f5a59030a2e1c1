/*
 * Static helpers for the event viewer, plus a tab-separated text writer. EventCommonLib checks
 * free space on a path's volume, supplies fixed colours and a font name, and tiles image slices
 * for CustomTextButton's face. It reads column sizes from the UI INI file, decides whether a log
 * type passes a set of checked filters, and formats timestamps and type names from the shared
 * event table. It also converts LogQuery to and from LogQueryXml and copies it. CsvWriter writes
 * CsvRow cells joined by tabs to a UTF-16 stream, quoting only cells that contain double quotes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CommonLib;
using XmlLib.FieldUtil;
using CommonLib.Control;
using CommonLib.Channels;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;

namespace DllEventViewMan
{
    public class EventCommonLib
    {
        // kernel32's GetDiskFreeSpaceEx does not exist under Mono (EntryPointNotFoundException, so every check
        // failed): the free bytes of the path's volume come from DriveInfo.
        private static int GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes)
        {
            // The DriveInfo constructor and its size properties can throw for a path that does not
            // name a usable volume, and the exception reaches the caller. The result is always 1,
            // and the out values are cast from long.
            System.IO.DriveInfo drive = new System.IO.DriveInfo(lpDirectoryName);
            lpFreeBytesAvailable = (ulong)drive.AvailableFreeSpace;
            lpTotalNumberOfBytes = (ulong)drive.TotalSize;
            lpTotalNumberOfFreeBytes = (ulong)drive.TotalFreeSpace;
            return 1;
        }

        private static void ChkBackupLocation(string strPath)
        {
        }

        //로그 백업 경로 체크 하기
        //디스크 여유공간이 있는지 체크한다.
        public static bool CheckFreeSpace(string strPath)
        {
            // Any failure, such as a path DriveInfo rejects, counts as not enough space.
            try
            {
                ChkBackupLocation(strPath);

                //디스크 여유공간 체크
                string Drive = strPath;                

                ulong FreeBytesAvailable;
                ulong TotalNumberOfBytes;
                ulong TotalNumberOfFreeBytes;
                
                GetDiskFreeSpaceEx(Drive, out FreeBytesAvailable,                                           
                                                    out TotalNumberOfBytes, out TotalNumberOfFreeBytes);

                ulong needFreeBytes = 10;
                needFreeBytes = needFreeBytes * 1024 * 1024; // 10MB

                // The threshold is 10 × 1024 × 1024 = 10,485,760 bytes, compared with total free
                // bytes on the volume rather than bytes available to the current user. Exactly
                // 10,485,760 free passes; one byte less fails.
                if (TotalNumberOfFreeBytes < needFreeBytes) // 10MB
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Fixed highlight colours for selected and playing rows.
        /// </summary>
        public static System.Drawing.Color GetSelectedRowsColor
        {
            get { return Color.FromArgb(51, 153, 255); }
        }

        public static System.Drawing.Color GetPlayingRowsColor
        {
            get { return Color.FromArgb(16, 107, 188); }
        }

        public static System.Drawing.Color GetEventColor(LOG_TYPE LogType)
        {
            return SystemControl.GetEventColor(LogType);
        }

        /// <summary>
        /// Fills the destination rectangle by repeating the same source slice at its natural size,
        /// left to right and then top to bottom, without scaling. Each step advances by the source
        /// size, so srcWidth and srcHeight must be positive for the loops to end. A zero or
        /// negative destination size draws nothing.
        /// </summary>
        public static void DrawImage(Graphics g,
                                           Image source,
                                           int    destX,
                                           int    destY,
                                           int    destWidth,
                                           int    destHeight,
                                           int    srcX,
                                           int    srcY,
                                           int    srcWidth,
                                           int    srcHeight)
        {
            for (int y = destY; y < (destY + destHeight); )
            {
                for (int x = destX; x < (destX + destWidth); )
                {
                    // Each tile keeps the full source size even at the edge, so the last column or
                    // row can extend past the destination unless the Graphics clip stops it.
                    g.DrawImage(source, new Rectangle(x, y, srcWidth, srcHeight),
                        srcX,
                        srcY,
                        srcWidth,
                        srcHeight,
                        GraphicsUnit.Pixel);

                    // Example: destX 10, destWidth 25 and srcWidth 10 draw at x 10, 20 and 30. The
                    // tile at 30 reaches 40, then x is set to 35 and the row ends.
                    if ((x + srcWidth) <= (destX + destWidth))
                    {
                        x = x + srcWidth;
                    }
                    else if ((x + srcWidth) > (destX + destWidth))
                    {
                        x = (destX + destWidth);
                    }
                }
                // Rows advance like the columns: a row that would cross the bottom edge is still
                // drawn once. Example: destY 0, destHeight 25, srcHeight 10 gives rows at y 0, 10
                // and 20; after the row at 20, 30 exceeds 25, so y jumps to 25 and the loop stops.
                if ((y + srcHeight) <= (destY + destHeight))
                {
                    y = y + srcHeight;
                }
                else if ((y + srcHeight) > (destY + destHeight))
                {
                    y = (destY + destHeight);
                }
            }
        }

        /// <summary>
        /// Delegates to CustomThumbnail with the status text and type.
        /// </summary>
        public static bool IsAbleToPlayBackEvent(string strStatus, LOG_TYPE nType)
        {
            return CustomThumbnail.IsAbleToPlayBackEvent(strStatus, nType);
        }

        public static string GetDefaultFont()
        {
            return "Tahoma";
        }

        /// <summary>
        /// This grey 140 matches the colour SetCheck gives an unchecked CustomTextButton.
        /// </summary>
        public static Color GetDisableColor()
        {
            return Color.FromArgb(140, 140, 140);
        }

        public static Color GetEnableColor()
        {
            return Color.FromArgb(153, 153, 153);
        }

        //데이터 Listview Column의 너비를 읽어온다
        public static int GetDataListViewWidth(string strKeyName, int nOriValue)
        {
            // Reads the key from the EVENT_VIEWER section; a missing, empty or non-integer value
            // falls back to nOriValue.
            string temp = UI_INI_CONFIG.GetInitValue("EVENT_VIEWER", strKeyName);
            int retVal = 0;
            if (int.TryParse(temp, out retVal))
            {
                return retVal;
            }

            return nOriValue;
        }

        //데이터 Listview Column너비 비율을 읽어오기
        public static float GetDataListViewFloatValue(string strKeyName, float nOriValue)
        {
            string temp = UI_INI_CONFIG.GetInitValue("EVENT_VIEWER", strKeyName);
            float retVal = 0;
            // float.TryParse uses the current culture, so the decimal separator in the file must
            // match it, or else the default is returned.
            if (float.TryParse(temp, out retVal))
            {
                return retVal;
            }

            return nOriValue;
        }

        // 전체체크해서 이벤트 목록 받아오게할때 체크해야하는 것인지 알아내는 함수.
        public static bool IsCheckedEvent(List<LOG_TYPE> list, LOG_TYPE type)
        {
            // Categories are tested in a fixed order, and the first rule that finds its entry
            // returns true. A type in several categories can fail an earlier check and still be
            // accepted by a later one.
            try
            {
                // User, system, HA and device types pass when their root entry is in the list.
                if (EventViewerEventMap.IsUserType(type))
                {
                    if (list.Contains(LOG_TYPE.LOG_ROOT_USER))
                    {
                        return true;
                    }
                }
                if (EventViewerEventMap.IsSystemType(type))
                {
                    if (list.Contains(LOG_TYPE.LOG_ROOT_SYSTEM))
                    {
                        return true;
                    }
                }
                // Sensor types always end here. They pass on the sensor root, the video-loss entry
                // or their own type, and otherwise fail without reaching later categories.
                if (EventViewerEventMap.IsSensorType(type))
                {
                    if (list.Contains(LOG_TYPE.LOG_ROOT_SENSOR)
                        || list.Contains(LOG_TYPE.LOG_SENSOR_VIDEOLOSS))
                    {
                        return true;
                    }
                    else if (list.Contains(type))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (EventViewerEventMap.IsHAType(type))
                {
                    if (list.Contains(LOG_TYPE.LOG_ROOT_HA))
                    {
                        return true;
                    }
                }
                if (EventViewerEventMap.IsDeviceType(type))
                {
                    if (list.Contains(LOG_TYPE.LOG_ROOT_DEVICE))
                    {
                        return true;
                    }
                }
                // Cameras have no root entry; only the exact type counts.
                if (EventViewerEventMap.IsCameraType(type))
                {
                    if (list.Contains(type))
                    {
                        return true;
                    }
                }
                // Alarm-out types pass on any one of the three alarm-out entries.
                if (EventViewerEventMap.IsAlarmOutType(type))
                {
                    if (list.Contains(LOG_TYPE.LOG_ALARM_OUT_FAIL)
                        || list.Contains(LOG_TYPE.LOG_ROOT_ALARM_OUT_NOTIFY)
                        || list.Contains(LOG_TYPE.LOG_ROOT_ALARM_OUT_CANCEL))
                    {
                        return true;
                    }
                }
                // EPOS types pass whatever the list holds.
                if (EventViewerEventMap.IsEposType(type))
                {
                    return true;
                }
                // Types from the user-defined range need their exact type in the list. A type
                // below that range that matched no rule above is rejected here.
                if ((uint)type >= (uint)LOG_TYPE.USER_DEFINE_TYPE_BEGIN_INDEX) 
                {
                    if (list.Contains(type))
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // An exception from the list or the category tests is traced, and the type is
                // treated as checked.
                Trace.WriteLine("[EventViewer]: Error From IsCheckedEvent(...)");
            }
            return true;
        }

        /// <summary>
        /// list and listStr are parallel: the flag returned is the one at the index of the first
        /// name in listStr equal to name, compared ordinally. A null name or a name not found gives
        /// false.
        /// </summary>
        private static bool IsCheckedTree(ref List<bool> list, ref List<String> listStr, String name)
        {
            if (name == null) return false;

            int nIndex = -1;
            for (int i = 0; i < listStr.Count; ++i)
            {
                if (listStr[i].Equals(name))
                {
                    nIndex = i;
                    break;
                }
            }

            if (nIndex == -1) 
                return false;

            bool bRet = list[nIndex];

            if (bRet == true)
            {
                return true;
            }
            return false;
        }

        // Event 시간 표시 형식 정리
        public static String ConvertDateTimeFormat(DateTime _datetime, DATE_FORMAT_TYPE _format, TIME_FORMAT_TYPE _timeformat)
        {
            // DATE_12 gives month-day-four-digit year, DATE_22 day-month-two-digit year, and
            // DATE_ISO and any other value year-month-day. The TIME_12 branches leave out seconds;
            // the others add them. In .NET custom formats ':' becomes the culture's time
            // separator, while '-' stays literal.
            String sRet;

            #region Event Viewer 내 시간 형식
            if (_format == DATE_FORMAT_TYPE.DATE_12)
            {
                if (_timeformat == TIME_FORMAT_TYPE.TIME_12)
                {
                    sRet = String.Format("{0:MM-dd-yyyy HH:mm}", _datetime);
                }
                else
                {
                    sRet = String.Format("{0:MM-dd-yyyy HH:mm:ss}", _datetime);
                }
            }
            else if (_format == DATE_FORMAT_TYPE.DATE_22)
            {
                if (_timeformat == TIME_FORMAT_TYPE.TIME_12)
                {
                    sRet = String.Format("{0:dd-MM-yy HH:mm}", _datetime);
                }
                else
                {
                    sRet = String.Format("{0:dd-MM-yy HH:mm:ss}", _datetime);
                }
            }
            else if (_format == DATE_FORMAT_TYPE.DATE_ISO)
            {
                if (_timeformat == TIME_FORMAT_TYPE.TIME_12)
                {
                    sRet = String.Format("{0:yyyy-MM-dd HH:mm}", _datetime);
                }
                else
                {
                    sRet = String.Format("{0:yyyy-MM-dd HH:mm:ss}", _datetime);
                }
            }
            else
            {
                if (_timeformat == TIME_FORMAT_TYPE.TIME_12)
                {
                    sRet = String.Format("{0:yyyy-MM-dd HH:mm}", _datetime);
                }
                else
                {
                    sRet = String.Format("{0:yyyy-MM-dd HH:mm:ss}", _datetime);
                }
            }
            #endregion

            return sRet;
        }

        // EventType 본지역의 언어설정을 따라가도록 수정
        public static String ConvertEventTypeLanguage(LOG_TYPE logType)
        {
            // Names come from the shared event table in DataCenter; a type missing from it yields
            // an empty string.
            EventInfo pEventInfo = DataCenter.GetInstance().EvtTable.Get(logType);
            if (pEventInfo == null) return "";

            #region 특수 그룹
            // Action Rule 그룹
            if ((LOG_TYPE.LOG_CHANGED_EVENT_ACTION <= logType && logType <= LOG_TYPE.LOG_CHANGED_EVENT_ACTION_END)
                || (LOG_TYPE.LOG_CHANGED_SMART_SENSOR <= logType && logType <= LOG_TYPE.LOG_CHANGED_SMART_SENSOR_END))
            {
                return DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_ROOT_SETUP).m_strName + " " +
                       DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_ROOT_SYSTEM).m_strName;
            }
            // SSM 그룹 
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_SSM)
            {
                // SSM and server units share the SSM prefix, followed by the user root name or the
                // system root name respectively.
                return "SSM " + DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_ROOT_USER).m_strName;
            }
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_SERVER)
            {
                return "SSM " + DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_ROOT_SYSTEM).m_strName;
            }
            #endregion
            // Device 그룹
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_DEVICE)
            {
                // From here each unit type maps to the name of a representative root or event
                // entry, except cameras and EMAP items, which show their own name.
                return DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_ROOT_DEVICE).m_strName;
            }
            // 카메라 그룹
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_CAMERA)
            {
                return pEventInfo.m_strName;
            }
            // HA 그룹 
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_EMAP_GROUP)
            {
                return DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_ROOT_HA).m_strName;
            }
            // EMAP 그룹 
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_EMAP)
            {
                return pEventInfo.m_strName;
            }
            // SENSOR CHANNEL
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_SENSOR_CHANNEL)
            {
                return DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_SENSOR_VIDEOLOSS).m_strName;
            }
            // AlarmOut Signal
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_ALARMOUT_SIGNAL)
            {
                return DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_ROOT_ALARM_OUT_NOTIFY).m_strName;
            }
            // EMAP LINK 그룹 
            else if (pEventInfo.m_nUnitType == UNIT_TYPE.UNIT_EMAP_LINK_GROUP)
            {
                return DataCenter.GetInstance().EvtTable.Get(LOG_TYPE.LOG_ON_EMAP).m_strName;
            }
            // 기타
            else
            {
                // Falls back to the description when the name is empty.
                if (pEventInfo.m_strName != "")
                    return pEventInfo.m_strName;
                else
                return pEventInfo.m_strDescription;
            }
        }

        /// <summary>
        /// Builds the XML form field by field, carrying only the type number of each event type
        /// entry. Result-side fields such as m_lstLog, m_nResCount and m_nTotalCount are not part
        /// of this conversion.
        /// </summary>
        public static LogQueryXml ConvertLogQuery(LogQuery logQuery)
        {
            LogQueryXml LogQueryXml = new LogQueryXml();
            LogQueryXml.bHistory = logQuery.m_bHistory;
            LogQueryXml.bLocalTime = logQuery.m_bLocalTime;
            LogQueryXml.bLogBackup = logQuery.m_bLogBackup;
            LogQueryXml.bReport = logQuery.m_bReport;

            // When absent, each array is allocated with the source count, so index i stays in
            // range in the loop below.
            if (LogQueryXml.lstDevUID == null)
            {
                LogQueryXml.lstDevUID = new Guid[logQuery.m_lstDevUuid.Count];
            }		

            for (int i = 0; i < logQuery.m_lstDevUuid.Count; ++i)
            {
                LogQueryXml.lstDevUID[i] = logQuery.m_lstDevUuid[i];
            }

            if (LogQueryXml.lstDevUIDforAllCh == null)
            {
                LogQueryXml.lstDevUIDforAllCh = new Guid[logQuery.m_lstDevUuidforAllCh.Count];
            }

            for (int i = 0; i < logQuery.m_lstDevUuidforAllCh.Count; ++i)
            {
                LogQueryXml.lstDevUIDforAllCh[i] = logQuery.m_lstDevUuidforAllCh[i];
            }

            if (LogQueryXml.LogTypeInfoXml == null)
            {
                LogQueryXml.LogTypeInfoXml = new LogTypeInfoXml[logQuery.m_lstEvtTypeInfo.Count];
            }

            for (int i = 0; i < logQuery.m_lstEvtTypeInfo.Count; ++i)
            {
                // Entries are created on demand so the type can be set on each slot.
                if (LogQueryXml.LogTypeInfoXml[i] == null)
                {
                    LogQueryXml.LogTypeInfoXml[i] = new LogTypeInfoXml();
                }
                LogQueryXml.LogTypeInfoXml[i].nType = (uint)(logQuery.m_lstEvtTypeInfo[i].m_nType);
            }

            // Scalar fields are copied one to one, with the two enums widened to uint for the XML
            // form.
            LogQueryXml.nKeyword = logQuery.m_nKeyword;
            LogQueryXml.nLogUID = logQuery.m_nLogUID;
            LogQueryXml.nStatus = (uint)(logQuery.m_nStatus);
            LogQueryXml.nTimeType = (uint)(logQuery.m_nTimeType);
            LogQueryXml.strKeyword = logQuery.m_strKeyword;
            LogQueryXml.strLogBackupFileName = logQuery.m_strLogBackupFileName;
            LogQueryXml.strLogBackupFilePath = logQuery.m_strLogBackupFilePath;
            LogQueryXml.strUser = logQuery.m_strUser;
            // dateTime 변환
            if (LogQueryXml.TIME_END == null)
            {
                LogQueryXml.TIME_END = new LogQueryXmlTIME_END();
            }

            // ConvDateTimeToXmlTime receives the target object created above, and its result
            // replaces that object.
            LogQueryXml.TIME_END = ConvertUtil.ConvDateTimeToXmlTime<DateTime, LogQueryXmlTIME_END>(logQuery.m_tEnd, LogQueryXml.TIME_END);

            if (LogQueryXml.TIME_START == null)
            {
                LogQueryXml.TIME_START = new LogQueryXmlTIME_START();
            }

            LogQueryXml.TIME_START = ConvertUtil.ConvDateTimeToXmlTime<DateTime, LogQueryXmlTIME_START>(logQuery.m_tStart, LogQueryXml.TIME_START);

            return LogQueryXml;
        }

        /// <summary>
        /// Reverse of the conversion above. Null arrays in the XML are skipped, so the matching
        /// lists stay as the new LogQuery has them. Numeric fields are cast back to their enum
        /// types, and such casts never check the range.
        /// </summary>
        public static LogQuery ConvertLogQuery(LogQueryXml logQueryXml)
        {
            LogQuery logQuery = new LogQuery();
            
            logQuery.m_bHistory = logQueryXml.bHistory;
            logQuery.m_bLocalTime = logQueryXml.bLocalTime;
            logQuery.m_bLogBackup = logQueryXml.bLogBackup;
            logQuery.m_bReport = logQueryXml.bReport;

            if (logQueryXml.lstDevUID != null)
            {
                for (int i = 0; i < logQueryXml.lstDevUID.Length; ++i)
                {
                    logQuery.m_lstDevUuid.Add(logQueryXml.lstDevUID[i]);
                }
            }

            if (logQueryXml.lstDevUIDforAllCh != null)
            {
                for (int i = 0; i < logQueryXml.lstDevUIDforAllCh.Length; ++i)
                {
                    logQuery.m_lstDevUuidforAllCh.Add(logQueryXml.lstDevUIDforAllCh[i]);
                }
            }

            if (logQueryXml.LogTypeInfoXml != null)
            {
                for (int i = 0; i < logQueryXml.LogTypeInfoXml.Length; ++i)
                {
                    // Only the type number is restored on each new LogTypeInfo.
                    LogQuery.LogTypeInfo logTypeInfo = new LogQuery.LogTypeInfo();
                    logTypeInfo.m_nType = (LOG_TYPE)(logQueryXml.LogTypeInfoXml[i].nType);

                    logQuery.m_lstEvtTypeInfo.Add(logTypeInfo);
                }
            }

            logQuery.m_nKeyword = logQueryXml.nKeyword;
            logQuery.m_nLogUID = logQueryXml.nLogUID;
            logQuery.m_nStatus = (CONFIRM_STATUS)(logQueryXml.nStatus);
            logQuery.m_nTimeType = (CONFIRM_TIME_TYPE)(logQueryXml.nTimeType);
            logQuery.m_strKeyword = logQueryXml.strKeyword;
            logQuery.m_strLogBackupFileName = logQueryXml.strLogBackupFileName;
            logQuery.m_strLogBackupFilePath = logQueryXml.strLogBackupFilePath;
            logQuery.m_strUser = logQueryXml.strUser;
            
            // Times come back through ConvXmlTimeToDateTime; a null TIME_END or TIME_START is
            // passed to it as is.
            logQuery.m_tEnd = ConvertUtil.ConvXmlTimeToDateTime<LogQueryXmlTIME_END>(logQueryXml.TIME_END);
            logQuery.m_tStart = ConvertUtil.ConvXmlTimeToDateTime<LogQueryXmlTIME_START>(logQueryXml.TIME_START); 

            return logQuery;
        }

        /// <summary>
        /// Returns a new LogQuery whose lists are new and hold the same elements in order. Adding
        /// to or removing from one query's lists does not change the other. ori is only read.
        /// </summary>
        public static LogQuery CopyLogquery(ref LogQuery ori)
        {
            LogQuery dest = new LogQuery();

            dest.m_bHistory = ori.m_bHistory;
            dest.m_bLocalTime = ori.m_bLocalTime;
            dest.m_bReport = ori.m_bReport;

            for (int i = 0; i < ori.m_lstDevUuid.Count; i++)
            {
                dest.m_lstDevUuid.Add(ori.m_lstDevUuid[i]);
            }

            for (int i = 0; i < ori.m_lstEvtTypeInfo.Count; i++)
            {
                dest.m_lstEvtTypeInfo.Add(ori.m_lstEvtTypeInfo[i]);
            }

            for (int i = 0; i < ori.m_lstLog.Count; i++)
            {
                dest.m_lstLog.Add(ori.m_lstLog[i]);
            }

            for (int i = 0; i < ori.m_lstResCount.Count; i++)
            {
                dest.m_lstResCount.Add(ori.m_lstResCount[i]);
            }

            for (int i = 0; i < ori.m_lstDevUuidforAllCh.Count; i++)
            {
                dest.m_lstDevUuidforAllCh.Add(ori.m_lstDevUuidforAllCh[i]);
            }

            dest.m_nKeyword = ori.m_nKeyword;
            dest.m_nLogUID = ori.m_nLogUID;
            dest.m_nResCount = ori.m_nResCount;
            dest.m_nResStartIndex = ori.m_nResStartIndex;
            dest.m_nStatus = ori.m_nStatus;
            dest.m_nSubType = ori.m_nSubType;
            dest.m_nTimeType = ori.m_nTimeType;
            dest.m_nTotalCount = ori.m_nTotalCount;
            dest.Uuid = ori.Uuid;
            dest.m_strKeyword = ori.m_strKeyword;
            dest.m_strUser = ori.m_strUser;
            dest.m_tEnd = ori.m_tEnd;
            dest.m_tStart = ori.m_tStart;
            dest.m_xmlBuffer = ori.m_xmlBuffer;

            return dest;
        }
    }

    /// <summary>
    /// Writes UTF-16 little-endian text through Encoding.Unicode; the file-name constructor
    /// overwrites any existing file.
    /// </summary>
    public class CsvWriter : System.IO.StreamWriter
    {
        public CsvWriter(System.IO.Stream stream)
            : base(stream, System.Text.Encoding.Unicode) { }
        public CsvWriter(string fileName)
            : base(fileName, false, System.Text.Encoding.Unicode) { }

        /// <summary>
        /// Cells are joined with tabs. Only a cell containing a double quote is quoted, with inner
        /// quotes doubled, so a"b becomes "a""b". A null cell throws from IndexOfAny before the try
        /// block.
        /// </summary>
        public int WriteRow(CsvRow row)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            bool firstColumn = true;
            foreach (string value in row)
            {
                if (!firstColumn)
                    builder.Append('\t');

                if (value.IndexOfAny(new char[] { '"' }) != -1)
                    builder.AppendFormat("\"{0}\"",
                    value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }

            // The built line is stored on the row before writing, so the row holds it even when
            // the write fails.
            row.m_strLineText = builder.ToString();

            try
            {
                // Returns 0 on success. On failure it traces the exception message and returns -1
                // instead of rethrowing.
                WriteLine(row.m_strLineText);
                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine("[EventViewer][CSVWriter] " + e.Message);
                return -1;
            }
        }

        /// <summary>
        /// A row is the list of its cell texts in column order, plus the line WriteRow last
        /// produced for it.
        /// </summary>
        public class CsvRow : List<string>
        {
            public string m_strLineText { get; set; }
        }
    }
}
