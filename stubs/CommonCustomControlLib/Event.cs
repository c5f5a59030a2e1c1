// Stand-in for the maker's CommonCustomControlLib library (not available): the event-list objects and helpers, written from how src uses them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;

namespace CommonCustomControlLib.CustomControls.Event
{
    // One event row: the log it shows and the texts of its columns.
    public class EventLogTagObj : BaseObj, DataListViewEx.DataListViewExInterface
    {
        public Guid m_nUID, m_nDevUID;
        public LOG_TYPE m_nType;
        public string m_strStatus = "", m_strStatusText = "", m_nLogUid = "", m_strUser = "", m_strKeyword = "", m_strConFirmDescription = "";
        public string SystemName = "", DeviceName = "", Description = "";
        public uint EvtNumber, m_DeviceTick;
        public int nConfirmCount;
        public DateTime DtOccurrencePCTime, DtOccurrenceDeviceTime, DtConfirmTime;
        public SYSTEM_TIME DeviceTime;
        public Rectangle MonitorRect;
        public Log CurrentLog;
        public object m_evtExternalObj;

        public string Status { get { return m_strStatus; } }
        public string LogUid { get { return m_nLogUid; } }
        public string User { get { return m_strUser; } }
        public string Keyword { get { return m_strKeyword; } }
        public string ConfirmDescription { get { return m_strConFirmDescription; } }

        public EventLogTagObj Copy()
        {
            EventLogTagObj copy = (EventLogTagObj)MemberwiseClone();
            if (CurrentLog != null) copy.CurrentLog = CurrentLog.Copy();
            return copy;
        }
    }

    // External (message-queue) event payload; nothing in this stand-in produces one.
    public class MQ_Event { }

    public static class ParseMqEvent
    {
        public static void GetDescription(MQ_Event evt, ref string description)
        {
            if (evt != null && description.Length == 0) description = evt.ToString();
        }
    }

    public static class InsertEvents
    {
        // Builds the row object of a log: names from the site data, status and keyword texts from InsertLog.LangStrings.
        public static EventLogTagObj GetEventLogTagObj(Log log, uint nIndex, bool bLocalTime)
        {
            if (log == null) return null;
            DataCenter dc = DataCenter.GetInstance();
            BaseUnit unit = dc.GetChannel(log.Uuid), dev = dc.GetChannel(log.m_DeviceUuid);
            EventInfo info = dc.EvtTable.Get(log.m_nType);
            EventLIstLanguage lang = InsertLog.LangStrings;
            EventLogTagObj tag = new EventLogTagObj
            {
                Uuid = log.Uuid, m_nUID = log.Uuid, m_nDevUID = log.m_DeviceUuid, m_nType = log.m_nType, m_nLogUid = log.m_nLogID, m_strUser = log.m_strUser,
                m_strConFirmDescription = log.m_strDescription, EvtNumber = nIndex, m_DeviceTick = log.m_nDeviceTime, CurrentLog = log,
                DtOccurrencePCTime = bLocalTime && log.m_tLocalTime != DateTime.MinValue ? log.m_tLocalTime : log.m_tTime,
                DtConfirmTime = log.m_nStatus == CONFIRM_STATUS.CONFIRMED ? log.m_tConfirmTime : DateTime.MinValue,
                SystemName = dev != null ? dev.Name : "", DeviceName = unit != null ? unit.Name : dev != null ? dev.Name : "",
                Description = info != null && info.m_strDescription.Length > 0 ? info.m_strDescription : info != null ? info.m_strName : "",
                m_evtExternalObj = log.m_evtExtraInfo,
            };
            if (log.m_nDeviceTime != 0)
            {
                tag.DtOccurrenceDeviceTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(log.m_nDeviceTime).ToLocalTime();
                tag.DeviceTime = new SYSTEM_TIME(tag.DtOccurrenceDeviceTime);
            }
            if (log.m_nStatus == CONFIRM_STATUS.CONFIRMED) { tag.m_strStatus = "Confirmed"; tag.m_strStatusText = lang.Str_Confirmed; }
            else if (log.m_nStatus == CONFIRM_STATUS.NEW) { tag.m_strStatus = "New"; tag.m_strStatusText = lang.Str_New; }
            else { tag.m_strStatus = "Log"; tag.m_strStatusText = lang.Str_Log; }
            tag.m_strKeyword = log.m_strKeyword == "1" ? lang.Str_EventNomal : log.m_strKeyword == "2" ? lang.Str_EventAbnomal : log.m_strKeyword == "4" ? lang.Str_EventEtc : log.m_strKeyword;
            return tag;
        }
    }

    // The texts the event list shows; the form fills them from its language table.
    public class EventLIstLanguage
    {
        public string Str_New = "New", Str_Confirmed = "Confirmed", Str_Log = "Log";
        public string Str_EventNomal = "Normal", Str_EventAbnomal = "Abnormal", Str_EventEtc = "Etc";
        public string Str_VideoLoss = "Video loss", Str_DeviceConnectDescription = "Device connection", Str_Normal = "Normal", str_AbNormal = "Abnormal", str_Etc = "Etc";
        public string Str_PrintInfoForm, Str_ScreenCapture, Str_WrongPath, Str_NotEnoughStorage, Str_ScreenCaptureCompleted, Str_ScreenCaptureSucceed;
        public string Str_IV, Str_Start, Str_Exit, Str_RecordFiltering, Str_OverWriteDecoding, Str_None, Str_NetWorkTrafficRecovered;
        public string Str_BatteryFail, Str_FanStatusChanged, Str_NetWorkTrafficOverFlow, Str_Fan, Str_Fail, Str_Restore, Str_BeingUpdate;
    }

    // Fixed log types the viewer treats specially.
    public static class EventType
    {
        public static readonly LOG_TYPE EPOSEVENT = 0x1388, IPCHECKEVENT = 0x1389, CVGVIDEOEAG = 0x1770;
    }

    // Event type classes, by the unit type the event table gives the log type.
    public static class EventViewerEventMap
    {
        static bool Unit(LOG_TYPE t, params UNIT_TYPE[] units)
        {
            EventInfo info = DataCenter.GetInstance().EvtTable.Get(t);
            return info != null && Array.IndexOf(units, info.m_nUnitType) >= 0;
        }
        public static bool IsUserType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_USER); }
        public static bool IsSystemType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_SYSTEM, UNIT_TYPE.UNIT_SERVER, UNIT_TYPE.UNIT_SSM); }
        public static bool IsDeviceType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_DEVICE, UNIT_TYPE.UNIT_ENCODER); }
        public static bool IsCameraType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_CAMERA); }
        public static bool IsSensorType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_SENSOR, UNIT_TYPE.UNIT_SENSOR_CHANNEL, UNIT_TYPE.UNIT_ALARM_IN); }
        public static bool IsAlarmOutType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_ALARM_OUT, UNIT_TYPE.UNIT_ALARMOUT_SIGNAL); }
        public static bool IsEposType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_POS); }
        public static bool IsHAType(LOG_TYPE t) { int n = t; return n >= LOG_TYPE.LOG_ROOT_HA && n <= LOG_TYPE.LOG_ROOT_HA + 0xFF; }
        // intrusion: the inputs of the sensor tree (detectors, alarm inputs), whose events play their linked cameras
        public static bool IsIntrusionDetectType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_SENSOR, UNIT_TYPE.UNIT_ALARM_IN); }
        public static bool IsAcsType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_ACS); }
        public static bool IsDoorType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_DOOR); }
        public static bool IsIntercomEventType(LOG_TYPE t) { return Unit(t, UNIT_TYPE.UNIT_INTERCOM); }
        internal static string GroupName(LOG_TYPE t)
        {
            return IsUserType(t) ? "User" : IsSystemType(t) ? "System" : IsDeviceType(t) ? "Device" : IsCameraType(t) ? "Camera" : IsSensorType(t) ? "Sensor" : IsAlarmOutType(t) ? "AlarmOut" : "";
        }
    }

    // Occurrence and confirmation counts per log type and per unit type.
    public class CountingEvent
    {
        readonly Dictionary<int, uint[]> m_dicType = new Dictionary<int, uint[]>(), m_dicUnit = new Dictionary<int, uint[]>();
        uint m_nDeviceTotal, m_nDeviceConfirm;

        static uint[] Get(Dictionary<int, uint[]> dic, int key) { uint[] c; if (!dic.TryGetValue(key, out c)) dic[key] = c = new uint[2]; return c; }

        public void ClearAll() { m_dicType.Clear(); m_dicUnit.Clear(); m_nDeviceTotal = m_nDeviceConfirm = 0; }

        public void SetCount(LOG_TYPE nType, UNIT_TYPE nUnit, uint nCount, uint nConfirm)
        {
            uint[] t = Get(m_dicType, nType), u = Get(m_dicUnit, nUnit);
            u[0] += nCount - t[0]; u[1] += nConfirm - t[1];
            t[0] = nCount; t[1] = nConfirm;
        }

        public void SetDeviceSystemCount(uint nCount, uint nConfirm) { m_nDeviceTotal += nCount; m_nDeviceConfirm += nConfirm; }

        internal void AddCount(LOG_TYPE nType, UNIT_TYPE nUnit, bool bConfirmed)
        {
            Get(m_dicType, nType)[0]++; Get(m_dicUnit, nUnit)[0]++;
            if (bConfirmed) UpdtaeConfirmCount(nType, nUnit);
        }

        public void UpdtaeConfirmCount(LOG_TYPE nType, UNIT_TYPE nUnit) { Get(m_dicType, nType)[1]++; Get(m_dicUnit, nUnit)[1]++; }

        public uint GetNewCount(LOG_TYPE nType) { return Get(m_dicType, nType)[0]; }
        public uint GetConfirmCount(LOG_TYPE nType) { return Get(m_dicType, nType)[1]; }
        public uint GetNewCount(UNIT_TYPE nUnit) { return Get(m_dicUnit, nUnit)[0]; }
        public uint GetConfirmCount(UNIT_TYPE nUnit) { return Get(m_dicUnit, nUnit)[1]; }
        public uint GetTSMSystemCount() { return GetNewCount(UNIT_TYPE.UNIT_SSM); }
        public uint GetTSMConfirmCount() { return GetConfirmCount(UNIT_TYPE.UNIT_SSM); }
        public uint GetSeachTotalDeviceSystemCount() { return m_nDeviceTotal; }
        public uint GetDeviceConfirmCount() { return m_nDeviceConfirm; }
        public uint GetCameraSystemCount() { return GetNewCount(UNIT_TYPE.UNIT_CAMERA); }
    }

    // Totals of the logs of a report: by status, by keyword and by type.
    public class CountEventValue
    {
        public uint m_nTotal, m_nNew, m_nConfirmed, m_nLog, m_nNormal, m_nAbnormal, m_nEtc;
        public Dictionary<LOG_TYPE, uint> m_dicTypeCount = new Dictionary<LOG_TYPE, uint>();

        public void Init()
        {
            m_nTotal = m_nNew = m_nConfirmed = m_nLog = m_nNormal = m_nAbnormal = m_nEtc = 0;
            m_dicTypeCount.Clear();
        }

        public void AddLog(Log log)
        {
            m_nTotal++;
            if (log.m_nStatus == CONFIRM_STATUS.NEW) m_nNew++;
            else if (log.m_nStatus == CONFIRM_STATUS.CONFIRMED) m_nConfirmed++;
            else m_nLog++;
            if (log.m_strKeyword == "1") m_nNormal++;
            else if (log.m_strKeyword == "2") m_nAbnormal++;
            else if (log.m_strKeyword == "4") m_nEtc++;
            uint n;
            m_dicTypeCount.TryGetValue(log.m_nType, out n);
            m_dicTypeCount[log.m_nType] = n + 1;
        }
    }

    // The screen property window: the viewer shows none, so what the shell reports about the screen is taken and dropped.
    public class ShowProperty
    {
        public int OnResponse(RequestObj ResObj) { return 0; }
    }

    // The live event list: adds live logs as rows (newest first), counts them and writes the counts into the event type tree.
    public class InsertLog
    {
        public static EventLIstLanguage LangStrings = new EventLIstLanguage();
        public CountingEvent m_EvtCount = new CountingEvent();
        public bool m_bRealTime = true;
        readonly DataListViewEx m_List;
        readonly CustomScrollTree m_Tree;
        readonly int m_nMaxRows;
        uint m_nIndex;
        bool m_bClosed;

        public InsertLog(DataListViewEx list, CustomScrollTree evtTypeTree, int nMaxRows)
        {
            m_List = list;
            m_Tree = evtTypeTree;
            m_nMaxRows = nMaxRows;
        }

        public void AddLog(Log log, bool bRealTime)
        {
            // on the live tab the event type tree filters: a log of an unchecked type is not shown
            if (m_bClosed || bRealTime && Array.Exists(m_Tree.treeView.Nodes.Find(log.m_nType.ToString(), true), n => !n.Checked)) return;
            EventLogTagObj tag = InsertEvents.GetEventLogTagObj(log, ++m_nIndex, true);
            EventInfo info = DataCenter.GetInstance().EvtTable.Get(log.m_nType);
            object[] cells = { tag.EvtNumber, tag.SystemName, tag.m_strStatusText, tag.m_nType, info != null ? info.m_nPriority : 0, tag.DeviceName, tag.m_strUser,
                tag.DtOccurrencePCTime, tag.DtOccurrenceDeviceTime, tag.DtConfirmTime, tag.ConfirmDescription, tag.Keyword, tag.Description };
            m_List.AddRow(0, cells, tag, SystemControl.GetEventColor(log.m_nType));
            while (m_List.Rows.Count > m_nMaxRows) m_List.Rows.RemoveAt(m_List.Rows.Count - 1);
            if (info != null) m_EvtCount.AddCount(log.m_nType, info.m_nUnitType, log.m_nStatus == CONFIRM_STATUS.CONFIRMED);
            if (bRealTime) SetEventTypeTreeText(new List<Log> { log });
        }

        public string MakeNodeText(string strName, uint nCount, uint nConfirm) { return string.Format("{0} ({1}/{2})", strName, nConfirm, nCount); }

        // Rewrites the counts of the nodes of these logs' types and of their group nodes.
        public void SetEventTypeTreeText(List<Log> lstLog)
        {
            if (!m_bRealTime) return;
            foreach (Log log in lstLog)
                foreach (TreeNode node in m_Tree.treeView.Nodes.Find(log.m_nType.ToString(), true))
                    for (TreeNode n = node; n != null; n = n.Parent) SetNodeText(n, true);
        }

        public void UpdateEventTypeTreeText() { ForEachNode(m_Tree.treeView.Nodes, true); }
        public void InitEventTypeTreeText() { ForEachNode(m_Tree.treeView.Nodes, false); }

        void ForEachNode(TreeNodeCollection nodes, bool bCount)
        {
            foreach (TreeNode node in nodes) { SetNodeText(node, bCount); ForEachNode(node.Nodes, bCount); }
        }

        // A group node (one with children) shows the counts of its unit type, a leaf those of its log type.
        void SetNodeText(TreeNode node, bool bCount)
        {
            CustomTreeView.NodeInfo ni = node.Tag as CustomTreeView.NodeInfo;
            EventInfo info = ni == null ? null : DataCenter.GetInstance().EvtTable.Get(ni.nType);
            if (info == null) return;
            if (!bCount) node.Text = info.m_strName;
            else if (node.Nodes.Count > 0) node.Text = MakeNodeText(info.m_strName, m_EvtCount.GetNewCount(info.m_nUnitType), m_EvtCount.GetConfirmCount(info.m_nUnitType));
            else node.Text = MakeNodeText(info.m_strName, m_EvtCount.GetNewCount(info.m_nLogType), m_EvtCount.GetConfirmCount(info.m_nLogType));
        }

        // A new event type starts at zero; a removed one loses its rows.
        public void AddEventTableInfo(EventInfo info) { m_EvtCount.SetCount(info.m_nLogType, info.m_nUnitType, 0, 0); }

        public void DeleteEventTableInfo(EventInfo info)
        {
            for (int i = m_List.Rows.Count - 1; i >= 0; i--)
            {
                EventLogTagObj tag = m_List.Rows[i].Tag as EventLogTagObj;
                if (tag != null && tag.m_nType == info.m_nLogType) m_List.Rows.RemoveAt(i);
            }
        }

        // Date and time formats may have changed: the list redraws its cells.
        public int OnResponse(RequestObj ResObj) { m_List.Invalidate(); return 0; }

        public int OnEvent(EventObj EvtObj)
        {
            if (EvtObj.m_nCommand == EVENT_TYPE.ON_LOGOUT) Clear();
            return 0;
        }

        public void Clear()
        {
            m_List.Clear();
            m_EvtCount.ClearAll();
            m_nIndex = 0;
            if (m_bRealTime) InitEventTypeTreeText();
        }

        // The viewer is going: later logs are no longer added; the rows stay in the list until it is disposed.
        public void Close() { m_bClosed = true; }
    }
}
