/*
 * Lets a user pick a CSV target file, start and stop an event log backup through a callback set by
 * the owner, follow its progress, and then open a summary report. The owner registers the callback
 * with RegisterCallbackFunc and sends progress back through SetBackupProcess. Those calls may come
 * from another thread and are moved onto the UI thread. StartBackup sends the start command with
 * the chosen path and sets m_bBackupStart; the negative status codes, or a value of 100 or more,
 * clear it again and restore the buttons. SetLogQuery and SetCountingEvent supply the query and
 * counter that MakeReportText turns into report text when Report is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonCustomControlLib.CustomControls;
using CommonMessageForms;

using CommonCustomControlLib.CustomControls.Event;
using Dele_EventlogBackup = DllEventViewMan.EventViewMan.Dele_EventlogBackup;
using ReportLib;

namespace DllEventViewMan
{
    public partial class EventLogBackup : CommonCustomControlLib.CustomForm
    {
        #region EventLogBackup Private Member Variables
        // Log Backup Status 
        public bool m_bBackupStart = false;
        /// <summary>
        /// Same signature as SetBackupProcess, so that method can call itself again on the UI
        /// thread.
        /// </summary>
        private delegate void Dele_UICallback(double percent);
        /// <summary>
        /// Owner's handler; it receives a command and a file path. It is called with no null check,
        /// so RegisterCallbackFunc must run before any backup is started or stopped.
        /// </summary>
        private Dele_EventlogBackup Dele_Callback;
        /// <summary>
        /// Set only when the Close button has already asked for and got the stop confirmation, so
        /// FormClosing does not ask a second time.
        /// </summary>
        private bool m_bIsCloseByCloseBtn = false;

        // Backup commands passed to the registered callback
        private const int BACKUP_CMD_START = 0;
        /// <summary>
        /// Start carries the full file path; stop always passes an empty string.
        /// </summary>
        private const int BACKUP_CMD_STOP = 1;

        // Status codes passed to SetBackupProcess instead of a percentage
        private const double PROGRESS_NO_DATA = -1d;
        /// <summary>
        /// All codes are negative so they can never be mistaken for a real percentage from 0 to
        /// 100.
        /// </summary>
        private const double PROGRESS_CLEAR = -2d;
        private const double PROGRESS_STOPPED = -3d;
        private const double PROGRESS_EXCEPTION = -4d;
        /// <summary>
        /// StartBackup sends this itself before any check, so the bar and label from an earlier run
        /// are cleared.
        /// </summary>
        private const double PROGRESS_RESET = -5d;

        // Log types that are left out of the report's event type summary
        private const int MIN_EXCLUDED_LOG_TYPE = 3300;
        /// <summary>
        /// The range is inclusive at both ends: log types 3300 through 3307, eight values, fall
        /// into the skipped branch of MakeReportText.
        /// </summary>
        private const int MAX_EXCLUDED_LOG_TYPE = 3307;
        #endregion // EventLogBackup Private Member Variables
        /// <summary>
        /// Localized texts loaded by InitDesign; they stay empty until it runs. m_strStopBackup
        /// holds the warning title used by every message form here.
        /// </summary>
        string m_strBackupStopMsg = "";
        string m_strStopBackup = "";
        string m_StrBackup = "";
        string m_strBackupPath = "";
        string m_strPlzInsertBackupPath = "";
        string m_strNotEnoughFreeSpace = "";
        /// <summary>
        /// Directory part of the chosen file with its trailing separator, e.g. "C:\logs\" for
        /// "C:\logs\a.csv". Every free-space check reads it, and it stays empty until a file is
        /// picked.
        /// </summary>
        string m_strDictoryPath = "";
        public enum LOG_BACKUP_FILE_TYPE
        {
            NONE = 0,
            CSV,
            XLS
        };

        /// <summary>
        /// Set in StartBackup by a case-sensitive compare: ".csv" gives CSV, ".xls" gives XLS, and
        /// anything else, ".CSV" included, gives NONE.
        /// </summary>
        public LOG_BACKUP_FILE_TYPE m_nLogBackupFileType = LOG_BACKUP_FILE_TYPE.NONE;
        /// <summary>
        /// Each message form is kept in a field so that ReleaseEventLogBackup can close and dispose
        /// it.
        /// </summary>
        CommonMessageForms.OneBtnForm oneBtnForm = null;
        CommonMessageForms.TwoBtnForm m_twoBtnForm = null;
        private OpenFileDialog dlg = null;
        CommonMessageForms.OneBtnForm msg = null;
        CommonMessageForms.TwoBtnForm backupComplete = null;
        
        /// <summary>
        /// The report text and event counter are handed by ref to SummaryReportForm.
        /// SetCountingEvent replaces the counter and SetLogQuery replaces the query.
        /// </summary>
        ReportLib.ReportText m_ReportTxt = new ReportLib.ReportText();
        SummaryReportForm m_SummaryForm = null;
        CountEventValue m_cntValue = new CountEventValue();
        LogQuery m_LogQuery = new LogQuery();

        /// <summary>
        /// InitDesign also runs on every Shown event, so text and layout are refreshed each time
        /// the dialog is displayed.
        /// </summary>
        public EventLogBackup()
        {
            InitializeComponent();
            InitDesign();
        }

        /// <summary>
        /// Loads the localized strings, applies the font from CommUtil.GetDefaultFont, and sizes
        /// the buttons to fit their translated text.
        /// </summary>
        private void InitDesign()
        {
            // Only the fourth slot of the image set gets an image; the other three stay null.
            m_btnSelectBackupFileLocation.BackgroundImageSet = new Image[]{null, null, null, Properties.Resource.popup_folder_load};

            // Read Only 적용 
            m_txtBoxBackupFileLocation.ReadOnly = true;

            // Language
            Language lang = Language.GetInstance();

            string defaultFont = CommUtil.GetDefaultFont();
            
            this.Font = new System.Drawing.Font(defaultFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));

            m_strBackupStopMsg = lang.GetText("IDS_CMS_BACKUP_FORCE_STOP");
            m_strStopBackup = lang.GetText("IDS_CMS_WARNING");
            m_StrBackup = lang.GetText("IDS_CMS_BACKUP");
            m_strBackupPath = lang.GetText("IDS_CMS_BACKUP_PATH");
            m_lblBackupFileLocation.Text =  m_strBackupPath;
            m_btnBackupStop.Text = lang.GetText("IDS_CMS_STOP");
            m_btnBackupClose.Text = lang.GetText("IDS_CMS_CLOSE");
            m_lblStatus.Text = lang.GetText("IDS_CMS_STATUS");
            m_btnBackup.Text = m_StrBackup;

            m_lblTitle.Text = lang.GetText("IDS_CMS_BACKUP_EVENT_LOG");
            m_strPlzInsertBackupPath = lang.GetText("IDS_CMS_BACKUP_FILE_PATH_CHECK");
            m_strNotEnoughFreeSpace = lang.GetText("IDS_CMS_MSG_BACKUP_FREESPACE_LACK");

            // The percentage label stays blank until the first progress update.
            m_lblProgressPercent.Text = "";

            // Report stays disabled until a backup reaches 100 percent.
            m_btnReport.Enabled = false;
            m_bIsCloseByCloseBtn = false;


            #region Set Button Text & Size
            // The label exists only to supply a Graphics object and fonts for measuring; the
            // Graphics is disposed at the end of the block and the label by the using statement.
            using (Label lbl = new Label())
            {
                lbl.Text = lang.GetText("IDS_CMS_VIEW_REPORT");
                Graphics g = lbl.CreateGraphics();
                SizeF textSize = g.MeasureString(lbl.Text, lbl.Font);

                m_btnReport.Text = lang.GetText("IDS_CMS_VIEW_REPORT");
                // Report is measured in the label's default font, padded by 20 pixels, and
                // right-aligned 6 pixels from the form's edge.
                m_btnReport.Width = (int)textSize.Width + 20;
                m_btnReport.Location = new System.Drawing.Point(this.Width - m_btnReport.Width - 6, m_btnReport.Location.Y);
         

                // Stop, Close and Backup are measured in the dialog's font, the one they show.
                lbl.Font = this.Font;
                lbl.Text = " " + lang.GetText("IDS_CMS_STOP") + " ";
                textSize = g.MeasureString(lbl.Text, lbl.Font);
                // Stop is centred on the form width. For a form 475 wide and text 40 wide, Width
                // becomes 45 and X becomes 237 - 22 = 215.
                m_btnBackupStop.Location = new System.Drawing.Point((this.Width / 2) - (int)(textSize.Width + 5) / 2, m_btnBackupStop.Location.Y);
                m_btnBackupStop.Width = (int)textSize.Width + 5;

                lbl.Text = " " + lang.GetText("IDS_CMS_CLOSE") + " ";
                textSize = g.MeasureString(lbl.Text, lbl.Font);
                // Close sits 5 pixels right of Stop, e.g. X = 215 + 45 + 5 = 265.
                m_btnBackupClose.Location = new System.Drawing.Point(m_btnBackupStop.Location.X + m_btnBackupStop.Width + 5, m_btnBackupStop.Location.Y);
                m_btnBackupClose.Width = (int)textSize.Width + 5;

                lbl.Text = " " +  m_StrBackup + " ";
                textSize = g.MeasureString(lbl.Text, lbl.Font);
                // Backup goes left of Stop. With text 50 wide, X = 215 - 50 - 10 = 155 and Width
                // is 55, which leaves a 5-pixel gap before Stop.
                m_btnBackup.Location = new System.Drawing.Point(m_btnBackupStop.Location.X - (int)textSize.Width - 10, m_btnBackupStop.Location.Y);
                m_btnBackup.Width = (int)textSize.Width + 5;
                g.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// Called by the owner when the dialog is torn down. It sends stop only while a backup is
        /// flagged as running, then closes and disposes each form this dialog has created, skipping
        /// fields that are still null.
        /// </summary>
        public void ReleaseEventLogBackup()
        {
            if ( m_bBackupStart )
                Dele_Callback(BACKUP_CMD_STOP, "");

            if (m_SummaryForm != null)
            {
                m_SummaryForm.Close();
                m_SummaryForm.Dispose();
            }
            if (oneBtnForm != null)
            {
                oneBtnForm.Close();
                oneBtnForm.Dispose();
            }
            if (m_twoBtnForm != null)
            {
                m_twoBtnForm.Close();
                m_twoBtnForm.Dispose();
            }
            if (dlg != null) dlg.Dispose();

            if (msg != null)
            {
                msg.Close();
                msg.Dispose();
            }
            if (backupComplete != null)
            {
                backupComplete.Close();
                backupComplete.Dispose();
            }
        }

        /// <summary>
        /// Stores the handler that StartBackup, StopBackup and the free-space check in
        /// SetBackupProcess call with BACKUP_CMD_START or BACKUP_CMD_STOP.
        /// </summary>
        public void RegisterCallbackFunc(Dele_EventlogBackup del)
        {
            Dele_Callback = del;
        }

        #region 백업 데이터 저장 경로의 탐색기 호출 및 백업 데이터 경로 제어
        /// <summary>
        /// Buttons are locked before StartBackup runs; its failure paths unlock them again.
        /// </summary>
        void btnBackup_BtnClick(object sender, EventArgs e)
        {
            m_btnReport.Enabled = false;
            m_btnBackupStop.Enabled = true;
            m_btnBackup.Enabled = false;
            m_btnSelectBackupFileLocation.Enabled = false;

            StartBackup();
        }

        /// <summary>
        /// Report stays disabled after the confirmation dialog, whether or not the user confirmed.
        /// </summary>
        private void btnStop_BtnClick(object sender, EventArgs e)
        {
            StopBackup();
            m_btnReport.Enabled = false;
        }

        /// <summary>
        /// If a backup is running and the user declines to stop it, the dialog stays open.
        /// </summary>
        void btnClose_BtnClick(object sender, EventArgs e)
        {
            if (StopBackup())
            {
                m_bIsCloseByCloseBtn = true;
                this.Close();
            }
        }

        /// <summary>
        /// Checks the path and free space, creates the target folder, records the file type, then
        /// sends the start command. Each failed check restores the idle buttons, shows a modal
        /// warning and returns without calling the callback.
        /// </summary>
        private void StartBackup()
        {
            SetBackupProcess(PROGRESS_RESET);

            if (m_txtBoxBackupFileLocation.Text == "")
            {
                m_btnReport.Enabled = false;
                m_btnBackupStop.Enabled = false;
                m_btnBackup.Enabled = true;
                m_btnSelectBackupFileLocation.Enabled = true;
                oneBtnForm = new OneBtnForm(m_strStopBackup, MSG_IMAGE_TYPE.WARNING);
                oneBtnForm.MessageText = m_strPlzInsertBackupPath;
                oneBtnForm.ShowDialog();
                return;
            }

            // The check reads m_strDictoryPath, the folder saved when the file was picked, not the
            // text box.
            if (!EventCommonLib.CheckFreeSpace(m_strDictoryPath))
            {
                m_btnReport.Enabled = false;
                m_btnBackupStop.Enabled = false;
                m_btnBackup.Enabled = true;
                m_btnSelectBackupFileLocation.Enabled = true;
                oneBtnForm = new OneBtnForm(m_strStopBackup, MSG_IMAGE_TYPE.WARNING);
                oneBtnForm.MessageText = m_strNotEnoughFreeSpace;
                oneBtnForm.ShowDialog();
                return;
            }


            
            //폴더 경로만 추출해서 폴더가 존재하지 않는 경우 신규 폴더 생성
            string strFileName = m_txtBoxBackupFileLocation.Text.Substring(0, m_txtBoxBackupFileLocation.Text.LastIndexOf(Path.DirectorySeparatorChar));
            // For "C:\logs\a.csv" the folder is "C:\logs" and strFileFormat is "\a.csv", which
            // keeps the leading separator.
            string strFileFormat = m_txtBoxBackupFileLocation.Text.Substring(m_txtBoxBackupFileLocation.Text.LastIndexOf(Path.DirectorySeparatorChar));

            if (false == Directory.Exists(strFileName))
            {
                // Creates the folder and any missing parents so the backup has somewhere to write.
                Directory.CreateDirectory(strFileName);
            }

            // Taken from the last dot, so "\a.b.csv" gives ".csv".
            string extension = strFileFormat.Substring(strFileFormat.LastIndexOf("."));
            if (extension == ".csv")
            {
                m_nLogBackupFileType = LOG_BACKUP_FILE_TYPE.CSV;
            }
            else if (extension == ".xls")
            {
                m_nLogBackupFileType = LOG_BACKUP_FILE_TYPE.XLS;
            }
            else
            {
                m_nLogBackupFileType = LOG_BACKUP_FILE_TYPE.NONE;
            }



            // m_bBackupStart becomes true only after the start callback returns.
            Dele_Callback(BACKUP_CMD_START, m_txtBoxBackupFileLocation.Text);
            m_bBackupStart = true;
            m_btnReport.Enabled = false;
            m_btnBackupStop.Enabled = true;
            m_btnBackup.Enabled = false;
            m_btnSelectBackupFileLocation.Enabled = false;
        }
        /// <summary>
        /// Returns true when nothing is running or the user confirms the stop, and false when the
        /// user cancels. It sends the stop command but leaves m_bBackupStart set; the status
        /// branches of SetBackupProcess clear that flag.
        /// </summary>
        private bool StopBackup()
        {
            if (m_bBackupStart == false)
            {
                return true;
            }
            
            m_twoBtnForm = new TwoBtnForm(m_strStopBackup, MSG_IMAGE_TYPE.WARNING, MSG_FORM_TYPE.TYPE_1);
            m_twoBtnForm.MessageText = m_strBackupStopMsg;
            // Only DialogResult.OK counts as confirmation; any other result keeps the backup
            // running.
            if (DialogResult.OK == m_twoBtnForm.ShowDialog())
            {
                if (m_bBackupStart)
                    Dele_Callback(BACKUP_CMD_STOP, "");

                m_btnBackup.Enabled = true;
                m_btnSelectBackupFileLocation.Enabled = true;
                m_btnBackupStop.Enabled = false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// CheckFileExists is false, so a new file name can be typed, and the filter lists only
        /// .csv files.
        /// </summary>
        private void btnSelectBackupFile_Click(object sender, EventArgs e)
        {
            dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.Filter = "csv File (*.csv) | *.csv";
            dlg.Multiselect = false;
            dlg.CheckFileExists = false;

            if (DialogResult.OK == dlg.ShowDialog())
            {
                m_txtBoxBackupFileLocation.Text = dlg.FileName;
                // Removes the file name from the full path, e.g. "C:\logs\a.csv" minus "a.csv"
                // gives "C:\logs\".
                m_strDictoryPath = m_txtBoxBackupFileLocation.Text.Replace(dlg.SafeFileName, "");
            }
        }

        /// <summary>
        /// Lets the owner run the same free-space check against the folder picked last.
        /// </summary>
        public bool IsEnoughFreeSpace()
        {
            if (!EventCommonLib.CheckFreeSpace(m_strDictoryPath))
                return false;
            return true;
        }

        #region UI CallBack
        /// <summary>
        /// Takes a percentage from 0 upward or one of the negative PROGRESS_ codes. Calls from
        /// another thread are sent again through Invoke, which waits until the UI thread has
        /// finished, including any modal message shown there.
        /// </summary>
        public void SetBackupProcess( double percent )
        {
            if (InvokeRequired == true)
            {
                Dele_UICallback fn = new Dele_UICallback(SetBackupProcess);
                Invoke(fn, new object[] { percent });
                return;
            }

            // No data, stopped and exception all zero the display, restore the idle buttons and
            // clear m_bBackupStart. No data and exception also show a topmost modal message.
            if ( percent == PROGRESS_NO_DATA )
            {
                m_ProgressBar.SetProgress(0);
                m_lblProgressPercent.Text = string.Format("{0:F2}%", 0);

                m_btnBackupStop.Enabled = false;
                m_btnBackup.Enabled = true;
                m_btnSelectBackupFileLocation.Enabled = true;
                m_bBackupStart = false;
                Screen screen = Screen.FromControl(this);
                msg = new OneBtnForm(" ", MSG_IMAGE_TYPE.INFO, screen, this);
                msg.MessageText = Language.GetInstance().GetText("IDS_CMS_NODATA");
                msg.TopMost = true;
                msg.ShowDialog();
                
                return;
            }
            else if (percent == PROGRESS_STOPPED)
            {
                m_ProgressBar.SetProgress(0);
                m_lblProgressPercent.Text = string.Format("{0:F2}%", 0);

                m_btnBackupStop.Enabled = false;
                m_btnBackup.Enabled = true;
                m_btnSelectBackupFileLocation.Enabled = true;

                m_bBackupStart = false;
                return;
            }
            else if (percent == PROGRESS_EXCEPTION)
            {
                m_ProgressBar.SetProgress(0);
                m_lblProgressPercent.Text = string.Format("{0:F2}%", 0);

                m_btnBackupStop.Enabled = false;
                m_btnBackup.Enabled = true;
                m_btnSelectBackupFileLocation.Enabled = true;
                m_bBackupStart = false;
                Screen screen = Screen.FromControl(this);
                msg = new OneBtnForm(" ", MSG_IMAGE_TYPE.INFO, screen, this);
                msg.MessageText = Language.GetInstance().GetText("IDS_CMS_FILE_USED_BY_ANOTHER_PROCESS");
                msg.TopMost = true;
                msg.ShowDialog();
                return;
            }
            else if (percent == PROGRESS_CLEAR)
            {
                // Clear also empties the path text, while m_strDictoryPath keeps the old folder.
                m_ProgressBar.SetProgress(0);
                m_lblProgressPercent.Text = string.Format("{0:F2}%", 0);
                m_txtBoxBackupFileLocation.Text = "";
                return;
            }
            else if (percent == PROGRESS_RESET)
            {
                // Reset only zeroes the display; buttons and flags are left untouched.
                m_ProgressBar.SetProgress(0);
                m_lblProgressPercent.Text = string.Format("{0:F2}%", 0);
                return;
            }
            

            // Values above 100 are capped, e.g. 130 shows as "100.00%".
            if ( percent >= 100 )
                percent = 100;

            // Free space is checked again on every update. When it runs out, the stop command is
            // sent if a backup is flagged as running and a warning is shown. The bar is not
            // advanced, and the buttons and m_bBackupStart stay as they are.
            if (!EventCommonLib.CheckFreeSpace(m_strDictoryPath))
            {
                if (m_bBackupStart)
                    Dele_Callback(BACKUP_CMD_STOP, "");

                oneBtnForm = new OneBtnForm(m_strStopBackup, MSG_IMAGE_TYPE.WARNING);
                oneBtnForm.MessageText = m_strNotEnoughFreeSpace;
                oneBtnForm.ShowDialog();
                return;
            }

            // The bar gets the truncated integer and the label keeps two decimals, e.g. 45.678
            // gives 45 on the bar and "45.68%".
            m_ProgressBar.SetProgress((int)percent);
            m_lblProgressPercent.Text = string.Format("{0:F2}%", percent);

            // On completion the idle buttons come back, the flag is cleared and Report is enabled.
            // The completion form is shown modeless, so this method returns at once.
            if ( percent >= 100 )
            {
                m_btnBackupStop.Enabled = false;
                m_btnBackup.Enabled = true;
                m_btnSelectBackupFileLocation.Enabled = true;
                m_bBackupStart = false;
                string strFolderName = m_txtBoxBackupFileLocation.Text;
                backupComplete = new TwoBtnForm(Language.GetInstance().GetText("STRING_RECORD_FINISHED"), MSG_IMAGE_TYPE.INFO, MSG_FORM_TYPE.TYPE_2);
                backupComplete.MessageText = Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_COMPLETE");
                // The folder to open is the path up to its last separator, e.g. "C:\logs".
                backupComplete.SetOpenFolderPath(strFolderName.Substring(0, strFolderName.LastIndexOf(Path.DirectorySeparatorChar)));
                backupComplete.SetSelectFilePath(m_txtBoxBackupFileLocation.Text);
                backupComplete.TopMost = true;
                backupComplete.Show();
                m_btnReport.Enabled = true;


            }
        }

        #endregion

        #endregion
        /// <summary>
        /// Replaces the counter that MakeReportText adds logs to and the report form displays.
        /// </summary>
        public void SetCountingEvent(CountEventValue cntEvent)
        {
            m_cntValue = cntEvent;
        }

        /// <summary>
        /// Stores the query even when it is null; false then tells the caller that no query is set.
        /// </summary>
        public bool SetLogQuery(LogQuery logQuery)
        {
            m_LogQuery = logQuery;
            if (m_LogQuery == null)
                return false;

            return true;
        }
        /// <summary>
        /// Rebuilds the report text from the current query, closes any earlier summary form, and
        /// opens a new one modally over this dialog.
        /// </summary>
        private void m_btnReport_BtnClick(object sender, EventArgs e)
        {
            m_ReportTxt.InitText();
            m_ReportTxt.ApplyMultipleLanguage();
            MakeReportText();

            if (m_SummaryForm != null)
            {
                m_SummaryForm.Close();
                m_SummaryForm.Dispose();
            }

            m_SummaryForm = new SummaryReportForm(ref m_ReportTxt, ref m_cntValue);
            m_SummaryForm.ShowDialog(this);
        }

        /// <summary>
        /// Fills the report text from m_LogQuery: the time range and which time it refers to, the
        /// user word or "-" when empty, the selected statuses, the situation keyword, and a
        /// comma-separated list of event type categories. It then adds every log from the query to
        /// m_cntValue.
        /// </summary>
        private void MakeReportText()
        {
         
            // Both ends use a 24-hour year-month-day format and are joined by " ~ ".
            m_ReportTxt.TimeConditionValue = m_LogQuery.m_tStart.ToString("yyyy-MM-dd HH:mm:ss") + " ~ " + m_LogQuery.m_tEnd.ToString("yyyy-MM-dd HH:mm:ss");
            m_ReportTxt.InsertedUserSearchWord = m_LogQuery.m_strUser;
            if (m_ReportTxt.InsertedUserSearchWord == "")
                m_ReportTxt.InsertedUserSearchWord = "-";

            // If the time type matches none of the three values, TimeCondition is not set here.
            if(m_LogQuery.m_nTimeType == CONFIRM_TIME_TYPE.CONFIRM_TIME)
                m_ReportTxt.TimeCondition = Language.GetInstance().GetText("IDS_CMS_EVENT_CONFIRMTIME");
            else if (m_LogQuery.m_nTimeType == CONFIRM_TIME_TYPE.OCCUR_TIME)
                m_ReportTxt.TimeCondition = Language.GetInstance().GetText("IDS_CMS_EVENT_OCCURTIME");
            else if (m_LogQuery.m_nTimeType == CONFIRM_TIME_TYPE.DEVICE_TIME)
                m_ReportTxt.TimeCondition = Language.GetInstance().GetText("IDS_CMS_EVENT_DEVICEOCCURTIME");

            // Status bits are tested one at a time. Each set bit adds its name, with ", " first
            // when text is already there; new plus checked gives the new and log texts joined by a
            // comma.
            if ((m_LogQuery.m_nStatus & (uint)TAG.TAG_NEW) == (uint)TAG.TAG_NEW)
                m_ReportTxt.SearchStatusValue += m_ReportTxt.StrNew;
            if ((m_LogQuery.m_nStatus & (uint)TAG.TAG_CONFIRMED) == (uint)TAG.TAG_CONFIRMED)
            {
                if(m_ReportTxt.SearchStatusValue != "")
                    m_ReportTxt.SearchStatusValue += ", ";

                m_ReportTxt.SearchStatusValue += m_ReportTxt.StrConfirmed;
            }
            if ((m_LogQuery.m_nStatus & (uint)TAG.TAG_CHECKED) == (uint)TAG.TAG_CHECKED)
            {
                if (m_ReportTxt.SearchStatusValue != "")
                    m_ReportTxt.SearchStatusValue += ", ";

                m_ReportTxt.SearchStatusValue += m_ReportTxt.StrLog;
            }

            // A keyword matches through either the string field or the numeric field. Later tests
            // overwrite earlier ones, and "0" in the string field lists all three situations.
            if (m_LogQuery.m_strKeyword == ((uint)EventKeyWord.Normal).ToString() || m_LogQuery.m_nKeyword == (uint)EventKeyWord.Normal)
                m_ReportTxt.SearchSituationValue = m_ReportTxt.StrNormal;
            if (m_LogQuery.m_strKeyword == ((uint)EventKeyWord.Abnormal).ToString() || m_LogQuery.m_nKeyword == (uint)EventKeyWord.Abnormal)
                m_ReportTxt.SearchSituationValue = m_ReportTxt.StrAbNormal;
            if (m_LogQuery.m_strKeyword == ((uint)EventKeyWord.Etc).ToString() || m_LogQuery.m_nKeyword == (uint)EventKeyWord.Etc)
                m_ReportTxt.SearchSituationValue = m_ReportTxt.StrEtc;
            if (m_LogQuery.m_strKeyword == "0")
                m_ReportTxt.SearchSituationValue = m_ReportTxt.StrNormal + ", " + m_ReportTxt.StrAbNormal + ", " + m_ReportTxt.StrEtc;

            // One flag per category so each one is named at most once; deviceCheck guards the
            // camera system group.
            bool deviceCheck = false, acsCheck = false, doorCheck = false, visCheck = false, NvrCheck = false, deviceSumCheck = false;

            // Each category is named only once, whatever the number of event types in it. A comma
            // goes before a name only when text was already added.
            for (int i = 0; i < m_LogQuery.m_lstEvtTypeInfo.Count; i++)
            {
                // Event types that are missing from the table, or that have an empty name, are
                // skipped.
                EventInfo evtInfo = DataCenter.GetInstance().EvtTable.Get(m_LogQuery.m_lstEvtTypeInfo[i].m_nType);
                if (evtInfo != null)
                {
                    string evtInfoName = evtInfo.m_strName;
                    if (evtInfoName == "")
                        continue;

                    // Branch order sets priority: a log type claimed by an earlier test never
                    // reaches a later one.
                    if (EventViewerEventMap.IsDeviceType(evtInfo.m_nLogType))
                    {
                        if (!deviceSumCheck)
                        {
                            deviceSumCheck = true;

                            string strSystem = Language.GetInstance().GetText("IDS_CMS_SYSTEM");

                            if (m_ReportTxt.EventTypeValue != "")
                                m_ReportTxt.EventTypeValue += ", " + strSystem;
                            else
                                m_ReportTxt.EventTypeValue = strSystem;
                        }
                    }
                    else if (evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALRAM_MOTION_IN ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALRAM_MOTION_STOP ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALRAM_MOTION_BEGIN ||

                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_VIDEO_LOSS_IN ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_VIDEO_LOSS_STOP ||

                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_CAMERA_TEMPERATURE_IN ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_CAMERA_TEMPERATURE_STOP ||

                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_MOTOR_DRIVING_IN ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_MOTOR_DRIVING_STOP ||

                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_FOG_IN ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_FOG_STOP ||

                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_BLUR_IN ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_BLUR_STOP ||

                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALRAM_EXTERNAL_IN ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALRAM_EXTERNAL_STOP ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALRAM_EXTERNAL_BEGIN ||

                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_FAULT_DETECTED ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_VGHT_IN ||
                            evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_VGHT_STOP

                            || evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_MJPEG_ERROR_IN
                            || evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_MJPEG_ERROR_STOP

                            || evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_H264_ERROR_IN
                            || evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_H264_ERROR_STOP)
                    {
                        // All camera alarm types share one camera system entry.
                        if (!deviceCheck)
                        {
                                deviceCheck = true;
                                
                                string strCameraSystem = Language.GetInstance().GetText("IDS_CMS_CAMERA") + " " + Language.GetInstance().GetText("IDS_CMS_SYSTEM");
                                
                                if ( m_ReportTxt.EventTypeValue != "" )
                                    m_ReportTxt.EventTypeValue += ", " + strCameraSystem;
                                else 
                                    m_ReportTxt.EventTypeValue = strCameraSystem;
                        }
                    }
                    else if (EventViewerEventMap.IsAcsType(evtInfo.m_nLogType))
                    {
                        if (!acsCheck)
                        {
                            acsCheck = true;
                            if (m_ReportTxt.EventTypeValue != "")
                                m_ReportTxt.EventTypeValue += ", " + Language.GetInstance().GetText("IDS_CMS_ACCESS_CONTROL");
                            else
                                m_ReportTxt.EventTypeValue = Language.GetInstance().GetText("IDS_CMS_ACCESS_CONTROL");
                        }
                    }
                    else if (EventViewerEventMap.IsDoorType(evtInfo.m_nLogType))
                    {
                        if (!doorCheck)
                        {
                            doorCheck = true;
                            if (m_ReportTxt.EventTypeValue != "")
                                m_ReportTxt.EventTypeValue += ", " + Language.GetInstance().GetText("IDS_CMS_DOOR");
                            else
                                m_ReportTxt.EventTypeValue = Language.GetInstance().GetText("IDS_CMS_DOOR");
                        }
                    }
                    else if (EventViewerEventMap.IsIntercomEventType(evtInfo.m_nLogType))
                    {
                        // Intercom types appear under the fixed text "INTERCOM" rather than a
                        // localized string.
                        if (!NvrCheck)
                        {
                            NvrCheck = true;
                            if (m_ReportTxt.EventTypeValue != "")
                                m_ReportTxt.EventTypeValue += ", " + "INTERCOM";
                            else
                                m_ReportTxt.EventTypeValue = "INTERCOM";
                        }
                    }
                    else if ((evtInfo.m_nLogType >= (int)EventBaseType.Video && evtInfo.m_nLogType <= (int)EventBaseType.Video_Max) ||
                        (evtInfo.m_nLogType >= (int)EventBaseType.Recording && evtInfo.m_nLogType <= (int)EventBaseType.Recording_Max) ||
                        (evtInfo.m_nLogType >= MIN_EXCLUDED_LOG_TYPE && evtInfo.m_nLogType <= MAX_EXCLUDED_LOG_TYPE) ||
                        evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_AGC_FAULT_IN ||
                        evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_MAGNET_REVERSED_POLARITY_IN ||
                        evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_MAGNET_REVERSED_POLARITY_STOP ||
                        evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_PRESET_TIMEOUT_IN ||
                        evtInfo.m_nLogType == (int)LOG_TYPE.MSG_ALARM_PRESET_TIMEOUT_STOP)
                    {
                        // Not listed in the event type summary
                    }
                    else if (EventViewerEventMap.IsEposType(evtInfo.m_nLogType))
                    {
                        // EPOS types are named once, by the name of the first one met.
                        if (!visCheck)
                        {
                            visCheck = true;

                            if (m_ReportTxt.EventTypeValue != "")
                                m_ReportTxt.EventTypeValue += ", " + evtInfoName;
                            else
                                m_ReportTxt.EventTypeValue = evtInfoName;
                        }
                    }
                    else
                    {
                        // Any other type is listed by its own name for each list entry, with no
                        // once-only flag.
                        if (m_ReportTxt.EventTypeValue != "")
                            m_ReportTxt.EventTypeValue += ", " + evtInfoName;
                        else
                            m_ReportTxt.EventTypeValue = evtInfoName;
                    }
                }
            }


            // Each log in the query is fed to the counter that goes to the summary form.
            for (int i = 0; i < m_LogQuery.m_lstLog.Count; i++)
            {
                m_cntValue.AddLog(m_LogQuery.m_lstLog[i]);
            }
        }

        /// <summary>
        /// Runs InitDesign again and resets the idle state each time the dialog is shown.
        /// </summary>
        private void EventLogBackup_Shown(object sender, EventArgs e)
        {
            InitDesign();
            m_btnReport.Enabled = false;
            m_btnBackupStop.Enabled = false;
            m_btnBackup.Enabled = true;
            m_btnSelectBackupFileLocation.Enabled = true;
            m_bIsCloseByCloseBtn = false;
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A close not started by the Close button goes through StopBackup. Closing is cancelled
        /// when the user declines to stop a running backup.
        /// </summary>
        private void EventLogBackup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_bIsCloseByCloseBtn)
            {
                if (StopBackup())
                {
                    return;
                }
                e.Cancel = true;
            }
            
        }
    }
}
