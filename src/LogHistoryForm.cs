/*
 * Shows a log history dialog whose list view gets its rows from the owning EventViewMan. The
 * constructor builds the columns and takes the parent. SetSystemInfo must come before the form's
 * control is created, because OnCreateControl copies the date and time formats from it at that
 * point. SetData stores a LogQuery and has the parent fill the list. The ShowDialog overload only
 * stores the query and then opens the form modally.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CommonLib;
using CommonCustomControlLib;
using System.Xml.Serialization;
using System.Xml.Xsl;
using DllEventViewMan.Properties;
using DllGoogleMapViewerMan;

namespace DllEventViewMan
{
	public class LogHistoryForm : CustomForm
	{
        CommonLib.Language CommonLanguage;
        private System.ComponentModel.IContainer components = null;
        private CommonCustomControlLib.DataListViewEx LiveEventListView;
        CommonLib.Control.LogQuery QueryData;
        private CommonLib.DATE_FORMAT_TYPE m_nDateFormat = CommonLib.DATE_FORMAT_TYPE.DATE_FORMAT_MMDDYY;

        private CommonLib.TIME_FORMAT_TYPE m_nTimeFormat = CommonLib.TIME_FORMAT_TYPE.TIME_FORMAT_AMPM_12;

        /// <summary>
        /// Read only in OnCreateControl, so setting it after the form has been created has no
        /// effect on the list view formats.
        /// </summary>
        public CommonLib.Channels.SystemInfo m_SystemInfo = null;

        public void SetSystemInfo(CommonLib.Channels.SystemInfo sysInfo)
        {
            m_SystemInfo = sysInfo;
        }

        /// <summary>
        /// Unlike SetData, this only records the query. It does not ask the parent to fill the list
        /// before the modal loop starts.
        /// </summary>
        public virtual void ShowDialog(System.Windows.Forms.IWin32Window owner, CommonLib.Control.LogQuery _LogQuery)
        {
            QueryData = _LogQuery;
            base.ShowDialog(owner);
        }

        EventViewMan p;
		
		/// <summary>
		/// When no system info was supplied, the list view keeps the MMDDYY and 12-hour AM/PM
		/// defaults set in the field initializers and InitializeComponent.
		/// </summary>
		protected override void OnCreateControl() 
		{
            if (m_SystemInfo != null)
            {
                m_nDateFormat = m_SystemInfo.m_nDateFormat;
                m_nTimeFormat = m_SystemInfo.m_nTimeFormat;

                LiveEventListView.DateFormatType = m_nDateFormat;
                LiveEventListView.TimeFormatType = m_nTimeFormat;
            }
			base.OnCreateControl();
		}

        /// <summary>
        /// The parent fills the list view directly through the ref argument. With no parent, the
        /// query is only stored and nothing is loaded.
        /// </summary>
        public void SetData(CommonLib.Control.LogQuery _LogQuery)
        {
            QueryData = _LogQuery;
            if (p != null)
            {
                p.SetData(ref LiveEventListView, QueryData, 1, true);
            }
        }

		LogHistoryForm()
		{
		}

        /// <summary>
        /// Columns must be inserted in display order and closed with EndInsertColumn before the
        /// style and the column-select option are set. The parent is assigned only after the
        /// columns exist, because SetFederationConfiguration needs both.
        /// </summary>
        public LogHistoryForm(EventViewMan parent)
		{
			//
			// Windows 폼 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

            CommonLanguage = CommonLib.Language.GetInstance();

            // The form font uses the shared default font family at 9 points. InitializeComponent
            // sets the list view's own font to Tahoma separately.
            string strDefaultFont = CommonLib.CommUtil.GetDefaultFont();
            this.Font = new System.Drawing.Font(strDefaultFont, 9, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(129)));

            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_NO"), 41, true);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_SYSTEM"), 41, true);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_STATUS"), 55, true);
            LiveEventListView.InsertImageBoxColumn(CommonLanguage.GetText("IDS_CMS_TYPE2"), 41, true);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_PRIORITY"), 66, false);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_DEVICE"), 132, true);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_USER"), 66, true);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_EVENT_OCCURTIME"), 123, true);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_EVENT_DEVICEOCCURTIME"), 150, false);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_EVENT_CONFIRMTIME"), 100, true);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_STATUSACTION_MESSAGE"), 200, false);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_ALARMSTATUS_MESSAGE"), 200, false);
            LiveEventListView.InsertTextBoxColumn(CommonLanguage.GetText("IDS_CMS_DESCRIPTION"), 200, true);

            LiveEventListView.EndInsertColumn();
            LiveEventListView.DataListViewStyle = DataListViewEx.DATALISTVIEW_STYLE.SINGLE_COLORLINE;
            LiveEventListView.UseColumnSelectForm = true;

            this.p = parent;
            SetFederationConfiguration();
		}

        /// <summary>
        /// With no parent, the list view's federation setting is left unchanged.
        /// </summary>
        private void SetFederationConfiguration()
        {
            if (this.p != null)
            {
                bool bFlag = this.p.IsFederationConfigured();
                LiveEventListView.SetFederationConfiguration(bFlag);
            }
        }

        /// <summary>
        /// The localized title is drawn over the header's background image at 16,10 in white
        /// 12-pixel bold Tahoma. The font is disposed after each paint.
        /// </summary>
        private void FormHeader_Paint(object sender, PaintEventArgs e)
        {
            using (Font headerFont = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                e.Graphics.DrawString(CommonLanguage.GetText("IDS_CMS_LOGHISTORY_TITLE"), headerFont, Brushes.White, new PointF(16, 10));
            }
        }

		/// <summary> 
		/// 사용되는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here. Base cleanup runs in every case.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
        private void InitializeComponent()
        {
            this.LiveEventListView = new CommonCustomControlLib.DataListViewEx();
            this.FormHeader.SuspendLayout();
            this.FormBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // FormHeader
            // 
            this.FormHeader.BackgroundImage = global::DllEventViewMan.Properties.Resource.popup_header_bg;
            this.FormHeader.Location = new System.Drawing.Point(0, 0);
            this.FormHeader.Size = new System.Drawing.Size(786, 29);
            this.FormHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.FormHeader_Paint);
            // 
            // FormBody
            // 
            this.FormBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.FormBody.Controls.Add(this.LiveEventListView);
            this.FormBody.Location = new System.Drawing.Point(0, 29);
            this.FormBody.Size = new System.Drawing.Size(786, 366);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(759, 5);
            // 
            // MaximizeButton
            // 
            this.MaximizeButton.Location = new System.Drawing.Point(738, 5);
            // 
            // RestoreButton
            // 
            this.RestoreButton.Location = new System.Drawing.Point(738, 5);
            // 
            // MinimizeButton
            // 
            this.MinimizeButton.Location = new System.Drawing.Point(717, 5);
            // 
            // LiveEventListView
            // 
            this.LiveEventListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.LiveEventListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LiveEventListView.DataListViewStyle = CommonCustomControlLib.DataListViewEx.DATALISTVIEW_STYLE.SINGLE_COLORLINE;
            this.LiveEventListView.DateFormatType = CommonLib.DATE_FORMAT_TYPE.DATE_FORMAT_MMDDYY;
            this.LiveEventListView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LiveEventListView.Location = new System.Drawing.Point(3, 0);
            this.LiveEventListView.Name = "LiveEventListView";
            this.LiveEventListView.Size = new System.Drawing.Size(780, 358);
            this.LiveEventListView.TabIndex = 2;
            this.LiveEventListView.TimeFormatType = CommonLib.TIME_FORMAT_TYPE.TIME_FORMAT_AMPM_12;
            // 
            // LogHistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(786, 395);
            this.CloseButtonImageSet = global::DllEventViewMan.Properties.Resource.popup_close_btn;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogHistoryForm";
            this.Resizable = false;
            this.Text = "LogHistoryForm";
            this.FormHeader.ResumeLayout(false);
            this.FormBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
