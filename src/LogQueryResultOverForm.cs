/*
 * Shows a notice that a log query stopped after exceeding 10,000 results, alongside the requested
 * and the actually searched time ranges. The caller creates it with the screen to appear on and
 * calls SetLanguage with preformatted time strings before showing it. On Load it centers itself on
 * that screen. The OK button closes it.
 */
using CommonCustomControlLib;
using CommonLib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DllEventViewMan {
    public partial class LogQueryResultOverForm : CustomForm {
        /// <summary>
        /// Set only by the public constructor. The private constructor leaves it null for the Load
        /// handler.
        /// </summary>
        private Screen ParentScreeen;
        private LogQueryResultOverForm() {
            this.InitializeComponent();
        }
        public LogQueryResultOverForm(Screen mParentSreen) {
            this.InitializeComponent();
            this.ParentScreeen = mParentSreen;
        }

        /// <summary>
        /// Each label's text is a localized prefix plus ": " and the given string. The result cap
        /// is passed into the format string as the literal "10,000".
        /// </summary>
        public void SetLanguage(string StartTime, string SetEndTime, string RealEndTime) {
            string strDefaultFont = CommUtil.GetDefaultFont();
            this.Font = new Font(strDefaultFont, 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.m_lblRealEndTime.Text = Language.GetInstance().GetText("STRING_END_TIME") + ": " + SetEndTime;
            this.m_lblRealPeriod.Text = Language.GetInstance().GetText("IDS_CMS_REAL_RESULT_PERIOD");
            this.m_lblRealStartTime.Text = Language.GetInstance().GetText("IDS_CMS_EVENT_STARTTIME") + ": " + RealEndTime;
            this.m_lblRetrySearch.Text = Language.GetInstance().GetText("IDS_CMS_PLZ_CHANGE_PERIOD");
            this.m_lblSearchStop.Text = string.Format(Language.GetInstance().GetText("IDS_CMS_LOG_QUERY_STOP_DUE_TO_MAX"), "10,000");
            this.m_lblSetEndTime.Text = Language.GetInstance().GetText("STRING_END_TIME") + ": " + SetEndTime;
            this.m_lblSetPeriod.Text = Language.GetInstance().GetText("IDS_CMS_SET_RESULT_PERIOD");
            this.m_lblSetStartTime.Text = Language.GetInstance().GetText("IDS_CMS_EVENT_STARTTIME") + ": " + StartTime;
            this.m_btnOK.Text = Language.GetInstance().GetText("IDS_CMS_OK");
            // The width is the picture's right edge plus the wider of the two message labels plus
            // a 50-pixel margin. For example, 11 + 60 + 315 + 50 = 436 when the retry label is the
            // wider one.
            if (this.m_lblRetrySearch.Width > this.m_lblSearchStop.Width) {
                base.Width = (this.pictureBox1.Location.X + this.pictureBox1.Width) + this.m_lblRetrySearch.Width + 50;
            } else {
                base.Width = (this.pictureBox1.Location.X + this.pictureBox1.Width) + this.m_lblSearchStop.Width + 50;
            }
        }

        private void LogQueryOverForm_BtnClick(object sender, EventArgs e) {
            base.Close();
        }

        private void LogQueryResult_Load(object sender, EventArgs e) {
            CommUtil.FormLocate_MonitorCenter(this, this.ParentScreeen);
        }

    }
}
