// Stand-in for the maker's ReportLib library (not available): report data holders and plain report windows that show
// the counts and text they are given, written from how src uses them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;

namespace ReportLib
{
    public enum eMAKE_XML_REPORT { Nearline, Scheduled }

    public enum reportMonth { December = 12 }

    public enum SCHEDULE_REPORT_INTERVAL { MONTHLY }

    public class ReportInfo
    {
        public string Total, Status, New, Confirmed, Log, Normal, Abnormal, ETC, TSM, Device, User, System, Camera, MotionDetect,
            AudioDetect, VideoLoss, VideoAnalytic, Passing, Entering, Exiting, Appearing, Disappearing, SceneChange, Tracking,
            FaceDetecting, IVDetect, Sensor, AlarmOut, Type, OccurTimePC, OccurTimeDev, ConfirmTime, Situation, Message, Description;

        public int DeviceCameraMotionDetectTotal, DeviceCameraMotionDetectNew, DeviceCameraMotionDetectConfirm, DeviceCameraMotionDetectNormal, DeviceCameraMotionDetectAbnor, DeviceCameraMotionDetectETC;
        public int DeviceCameraAudioDetectTotal, DeviceCameraAudioDetectNew, DeviceCameraAudioDetectConfirm, DeviceCameraAudioDetectNormal, DeviceCameraAudioDetectAbnor, DeviceCameraAudioDetectETC;
        public int DeviceCameraVideoLossTotal, DeviceCameraVideoLossNew, DeviceCameraVideoLossConfirm, DeviceCameraVideoLossNormal, DeviceCameraVideoLossAbnor, DeviceCameraVideoLossETC;
        public int DeviceCameraVAPassingTotal, DeviceCameraVAPassingNew, DeviceCameraVAPassingConfirm, DeviceCameraVAPassingNormal, DeviceCameraVAPassingAbnor, DeviceCameraVAPassingETC;
        public int DeviceCameraVAEnteringTotal, DeviceCameraVAEnteringNew, DeviceCameraVAEnteringConfirm, DeviceCameraVAEnteringNormal, DeviceCameraVAEnteringAbnor, DeviceCameraVAEnteringETC;
        public int DeviceCameraVAExitingTotal, DeviceCameraVAExitingNew, DeviceCameraVAExitingConfirm, DeviceCameraVAExitingNormal, DeviceCameraVAExitingAbnor, DeviceCameraVAExitingETC;
        public int DeviceCameraVAAppearingTotal, DeviceCameraVAAppearingNew, DeviceCameraVAAppearingConfirm, DeviceCameraVAAppearingNormal, DeviceCameraVAAppearingAbnor, DeviceCameraVAAppearingETC;
        public int DeviceCameraVADisappearTotal, DeviceCameraVADisappearNew, DeviceCameraVADisappearConfirm, DeviceCameraVADisappearNormal, DeviceCameraVADisappearAbnor, DeviceCameraVADisappearETC;
        public int DeviceCameraVASCTotal, DeviceCameraVASCNew, DeviceCameraVASCConfirm, DeviceCameraVASCNormal, DeviceCameraVASCAbnor, DeviceCameraVASCETC;
        public int DeviceCameraVATrackingTotal, DeviceCameraVATrackingNew, DeviceCameraVATrackingConfirm, DeviceCameraVATrackingNormal, DeviceCameraVATrackingAbnor, DeviceCameraVATrackingETC;
        public int DeviceCameraVAFDTotal, DeviceCameraVAFDNew, DeviceCameraVAFDConfirm, DeviceCameraVAFDNormal, DeviceCameraVAFDAbnor, DeviceCameraVAFDETC;
        public int DeviceCameraVADetectTotal, DeviceCameraVADetectNew, DeviceCameraVADetectConfirm, DeviceCameraVADetectNormal, DeviceCameraVADetectAbnor, DeviceCameraVADetectETC;
        public int DeviceSensorTotal, DeviceSensorNew, DeviceSensorConfirm, DeviceSensorNormal, DeviceSensorAbnor, DeviceSensorETC;
        public int DeviceAlarmOutTotal, DeviceAlarmOutLog, TSMUserTotal, TSMUserLog, TSMSystemTotal, TSMSystemLog;
        public int DeviceSystemTotal, DeviceSystemNew, DeviceSystemConfirm, DeviceSystemLog;
    }

    public class ReportText
    {
        public string TimeCondition, TimeConditionValue, InsertedUserSearchWord, SearchStatusValue, SearchSituationValue, EventTypeValue;
        public string StrNew, StrConfirmed, StrLog, StrNormal, StrAbNormal, StrEtc;

        public void InitText()
        {
            TimeCondition = TimeConditionValue = InsertedUserSearchWord = SearchStatusValue = SearchSituationValue = EventTypeValue = "";
        }

        public void ApplyMultipleLanguage()
        {
            Language lang = Language.GetInstance();
            StrNew = lang.GetText("IDS_CMS_NEW");
            StrConfirmed = lang.GetText("IDS_CMS_EVENT_CONFIRMED");
            StrLog = lang.GetText("IDS_CMS_LOG");
            StrNormal = lang.GetText("IDS_CMS_EVENT_NORMAL");
            StrAbNormal = lang.GetText("IDS_CMS_EVENT_ABNORMAL");
            StrEtc = lang.GetText("IDS_CMS_EVENT_ETC");
        }
    }

    // Shows name/value rows: the public fields and properties of the objects it is given.
    public class ReportGridForm : Form
    {
        protected readonly DataGridView m_Grid = new DataGridView();

        protected ReportGridForm(string title)
        {
            Text = title;
            ClientSize = new Size(520, 600);
            StartPosition = FormStartPosition.CenterParent;
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.ReadOnly = true;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.RowHeadersVisible = false;
            m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_Grid.Columns.Add("Name", "Name");
            m_Grid.Columns.Add("Value", "Value");
            Controls.Add(m_Grid);
        }

        protected void AddRows(object obj)
        {
            if (obj == null)
                return;
            foreach (MemberInfo member in obj.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = member is FieldInfo ? ((FieldInfo)member).GetValue(obj)
                    : member is PropertyInfo && ((PropertyInfo)member).GetIndexParameters().Length == 0 ? ((PropertyInfo)member).GetValue(obj, null) : null;
                if (value is string || value is int || value is uint)
                    m_Grid.Rows.Add(member.Name, value);
                else if (value is System.Collections.IDictionary)
                    foreach (System.Collections.DictionaryEntry entry in (System.Collections.IDictionary)value)
                        m_Grid.Rows.Add(entry.Key, entry.Value);
            }
        }
    }

    public class SummaryReportForm : ReportGridForm
    {
        public SummaryReportForm(ref ReportText reportText, ref CountEventValue countValue) : base("Summary")
        {
            AddRows(reportText);
            AddRows(countValue);
        }
    }

    public class ReportForm : ReportGridForm
    {
        private readonly XmlDocument m_ReportXml;

        public ReportForm(ref XmlDocument reportXml, bool bScheduled) : base("Report")
        {
            m_ReportXml = reportXml;
            RefreshReport();
        }

        public ReportForm(List<EventLogTagObj> lstEventLog, ReportInfo info) : base("Report")
        {
            m_Grid.Rows.Add("Events", lstEventLog.Count);
            AddRows(info);
        }

        public void ShowReport()
        {
            Show();
        }

        public bool IsTotalCountZero(XmlDocument reportXml)
        {
            foreach (XmlNode node in reportXml.SelectNodes("//*[not(*)]"))
            {
                long n;
                if (long.TryParse(node.InnerText, out n) && n > 0)
                    return false;
            }
            return true;
        }

        public void SaveReportWithNoData(string strYear, string strMonth, string strPath)
        {
            WriteFile(strPath, string.Format("Report {0}-{1}: no data", strYear, strMonth));
        }

        public void DataBind(string strTemplatePath) { }

        public void EnableRTFExtension() { }

        public void RefreshReport()
        {
            m_Grid.Rows.Clear();
            if (m_ReportXml != null)
                foreach (XmlNode node in m_ReportXml.SelectNodes("//*[not(*)]"))
                    m_Grid.Rows.Add(node.Name, node.InnerText);
        }

        public void SaveReportAsHTML(string strPath)
        {
            StringBuilder sb = new StringBuilder("<html><body><table>");
            foreach (DataGridViewRow row in m_Grid.Rows)
                sb.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", Escape(row.Cells[0].Value), Escape(row.Cells[1].Value));
            WriteFile(strPath, sb.Append("</table></body></html>").ToString());
        }

        // report.rtf.html -> report.rtf
        public void ConvertHTMLtoRTF(string strPath)
        {
            StringBuilder sb = new StringBuilder(@"{\rtf1\ansi ");
            foreach (DataGridViewRow row in m_Grid.Rows)
                sb.AppendFormat(@"{0}\tab {1}\par ", row.Cells[0].Value, row.Cells[1].Value);
            WriteFile(Path.ChangeExtension(strPath, null), sb.Append("}").ToString());
        }

        public void SaveReportAsPDF(string strPath)
        {
            System.Diagnostics.Trace.WriteLine("PDF export is not available in this stand-in: " + strPath);
        }

        private static string Escape(object value)
        {
            return System.Security.SecurityElement.Escape(Convert.ToString(value));
        }

        private static void WriteFile(string strPath, string strText)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strPath)));
            File.WriteAllText(strPath, strText);
        }
    }

    public class ScheduledReportMan
    {
        private LogQuery m_Filter;

        public LogQuery GetFiterOptionForScheduledReport()
        {
            return m_Filter;
        }

        public void SetFilterOptionForScheduledReport(LogQuery filter)
        {
            m_Filter = filter;
        }

        // the timer flag and the generation history go to the report service's registry, which nothing here reads back
        public void SetTimerRegValue(bool bOn)
        {
        }

        public void SaveScheduledReportGenHistory(DateTime dt, SCHEDULE_REPORT_INTERVAL interval)
        {
        }
    }

    public static class XMLCenter
    {
        // Every text equal to a unit's Uuid is replaced by the unit's name.
        public static XmlDocument ChangeDeviceUIDToName(XmlDocument doc, List<BaseUnit> lstUnit, SystemInfo sysInfo)
        {
            Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (BaseUnit unit in lstUnit)
                names[unit.Uuid.ToString()] = unit.Name;
            string name;
            foreach (XmlNode node in doc.SelectNodes("//text()"))
                if (names.TryGetValue(node.Value.Trim(), out name))
                    node.Value = name;
            return doc;
        }
    }

    public class ReportFromServer : Form
    {
        public ReportFromServer(string strUrl)
        {
            ClientSize = new Size(480, 80);
            Controls.Add(new TextBox { Text = strUrl, ReadOnly = true, Dock = DockStyle.Top });
        }

        public void SetHeaderText(string strText)
        {
            Text = strText;
        }
    }
}
