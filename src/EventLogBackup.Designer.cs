using CommonCustomControlLib.CustomControls.Event;
namespace DllEventViewMan
{
    partial class EventLogBackup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventLogBackup));
            this.m_btnSelectBackupFileLocation = new CommonCustomControlLib.CustomButtonEx();
            this.m_btnBackup = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_btnBackupStop = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_btnBackupClose = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_ProgressBar = new CustomControls.CustomProgressBar();
            this.m_txtBoxBackupFileLocation = new CommonCustomControlLib.CustomTextBoxEx();
            this.m_lblBackupFileLocation = new System.Windows.Forms.Label();
            this.m_lblProgressPercent = new System.Windows.Forms.Label();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.m_btnReport = new CommonCustomControlLib.CustomTextButtonEx();
            this.FormHeader.SuspendLayout();
            this.FormBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // FormHeader
            // 
            this.FormHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FormHeader.BackgroundImage")));
            this.FormHeader.Controls.Add(this.m_lblTitle);
            this.FormHeader.Location = new System.Drawing.Point(0, 0);
            this.FormHeader.Size = new System.Drawing.Size(475, 29);
            this.FormHeader.Controls.SetChildIndex(this.m_lblTitle, 0);
            this.FormHeader.Controls.SetChildIndex(this.MinimizeButton, 0);
            this.FormHeader.Controls.SetChildIndex(this.MaximizeButton, 0);
            this.FormHeader.Controls.SetChildIndex(this.CloseButton, 0);
            this.FormHeader.Controls.SetChildIndex(this.RestoreButton, 0);
            // 
            // FormBody
            // 
            this.FormBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.FormBody.Controls.Add(this.m_btnReport);
            this.FormBody.Controls.Add(this.m_lblStatus);
            this.FormBody.Controls.Add(this.m_lblProgressPercent);
            this.FormBody.Controls.Add(this.m_lblBackupFileLocation);
            this.FormBody.Controls.Add(this.m_txtBoxBackupFileLocation);
            this.FormBody.Controls.Add(this.m_ProgressBar);
            this.FormBody.Controls.Add(this.m_btnBackupClose);
            this.FormBody.Controls.Add(this.m_btnBackupStop);
            this.FormBody.Controls.Add(this.m_btnBackup);
            this.FormBody.Controls.Add(this.m_btnSelectBackupFileLocation);
            this.FormBody.Location = new System.Drawing.Point(0, 29);
            this.FormBody.Size = new System.Drawing.Size(475, 172);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(452, 5);
            this.CloseButton.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // MaximizeButton
            // 
            this.MaximizeButton.Location = new System.Drawing.Point(434, 5);
            this.MaximizeButton.Size = new System.Drawing.Size(14, 14);
            // 
            // RestoreButton
            // 
            this.RestoreButton.Location = new System.Drawing.Point(431, 5);
            this.RestoreButton.Size = new System.Drawing.Size(17, 21);
            // 
            // MinimizeButton
            // 
            this.MinimizeButton.Location = new System.Drawing.Point(416, 5);
            this.MinimizeButton.Size = new System.Drawing.Size(14, 14);
            // 
            // m_btnSelectBackupFileLocation
            // 
            this.m_btnSelectBackupFileLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.m_btnSelectBackupFileLocation.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.m_btnSelectBackupFileLocation.BtnSelected = false;
            this.m_btnSelectBackupFileLocation.ButtonState = CommonCustomControlLib.CustomControls.ButtonState.ST_UNCLICKED;
            this.m_btnSelectBackupFileLocation.ButtonToggled = false;
            this.m_btnSelectBackupFileLocation.ISToggle = false;
            this.m_btnSelectBackupFileLocation.Location = new System.Drawing.Point(407, 32);
            this.m_btnSelectBackupFileLocation.ManualStateChange = false;
            this.m_btnSelectBackupFileLocation.Name = "m_btnSelectBackupFileLocation";
            this.m_btnSelectBackupFileLocation.Size = new System.Drawing.Size(48, 23);
            this.m_btnSelectBackupFileLocation.Style = CommonCustomControlLib.CustomControls.STYLE_TYPE.ST_NORMAL;
            this.m_btnSelectBackupFileLocation.TabIndex = 0;
            this.m_btnSelectBackupFileLocation.Text = "customButtonEx1";
            this.m_btnSelectBackupFileLocation.ToggleON = false;
            this.m_btnSelectBackupFileLocation.ToolTipText = "";
            this.m_btnSelectBackupFileLocation.UseVisualStyleBackColor = false;
            this.m_btnSelectBackupFileLocation.Click += new System.EventHandler(this.btnSelectBackupFile_Click);
            // 
            // m_btnBackup
            // 
            this.m_btnBackup.ButtonState = CommonCustomControlLib.CustomControls.ButtonState.ST_UNCLICKED;
            this.m_btnBackup.ButtonToggled = false;
            this.m_btnBackup.Location = new System.Drawing.Point(115, 67);
            this.m_btnBackup.ManualStateChange = false;
            this.m_btnBackup.Name = "m_btnBackup";
            this.m_btnBackup.Size = new System.Drawing.Size(75, 23);
            this.m_btnBackup.Style = CommonCustomControlLib.CustomControls.CustomButton.STYLE_TYPE.ST_NORMAL;
            this.m_btnBackup.TabIndex = 1;
            this.m_btnBackup.Text = "Backup";
            this.m_btnBackup.TextBounds = new System.Drawing.Rectangle(0, 4, 43, 15);
            this.m_btnBackup.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnBackup.UseVisualStyleBackColor = true;
            this.m_btnBackup.BtnClick += new System.EventHandler(this.btnBackup_BtnClick);
            // 
            // m_btnBackupStop
            // 
            this.m_btnBackupStop.ButtonState = CommonCustomControlLib.CustomControls.ButtonState.ST_UNCLICKED;
            this.m_btnBackupStop.ButtonToggled = false;
            this.m_btnBackupStop.Location = new System.Drawing.Point(196, 67);
            this.m_btnBackupStop.ManualStateChange = false;
            this.m_btnBackupStop.Name = "m_btnBackupStop";
            this.m_btnBackupStop.Size = new System.Drawing.Size(75, 23);
            this.m_btnBackupStop.Style = CommonCustomControlLib.CustomControls.CustomButton.STYLE_TYPE.ST_NORMAL;
            this.m_btnBackupStop.TabIndex = 2;
            this.m_btnBackupStop.Text = "Stop";
            this.m_btnBackupStop.TextBounds = new System.Drawing.Rectangle(0, 4, 28, 15);
            this.m_btnBackupStop.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnBackupStop.UseVisualStyleBackColor = true;
            this.m_btnBackupStop.BtnClick += new System.EventHandler(this.btnStop_BtnClick);
            // 
            // m_btnBackupClose
            // 
            this.m_btnBackupClose.ButtonState = CommonCustomControlLib.CustomControls.ButtonState.ST_UNCLICKED;
            this.m_btnBackupClose.ButtonToggled = false;
            this.m_btnBackupClose.Location = new System.Drawing.Point(277, 67);
            this.m_btnBackupClose.ManualStateChange = false;
            this.m_btnBackupClose.Name = "m_btnBackupClose";
            this.m_btnBackupClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnBackupClose.Style = CommonCustomControlLib.CustomControls.CustomButton.STYLE_TYPE.ST_NORMAL;
            this.m_btnBackupClose.TabIndex = 3;
            this.m_btnBackupClose.Text = "Close";
            this.m_btnBackupClose.TextBounds = new System.Drawing.Rectangle(0, 4, 32, 15);
            this.m_btnBackupClose.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnBackupClose.UseVisualStyleBackColor = true;
            this.m_btnBackupClose.BtnClick += new System.EventHandler(this.btnClose_BtnClick);
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.BackColor = System.Drawing.Color.AliceBlue;
            this.m_ProgressBar.Location = new System.Drawing.Point(37, 117);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(361, 10);
            this.m_ProgressBar.TabIndex = 4;
            this.m_ProgressBar.TabStop = false;
            // 
            // m_txtBoxBackupFileLocation
            // 
            this.m_txtBoxBackupFileLocation.BackAlpha = ((byte)(10));
            this.m_txtBoxBackupFileLocation.CharacterSet = "";
            this.m_txtBoxBackupFileLocation.HorizontalMargin = 3;
            this.m_txtBoxBackupFileLocation.Location = new System.Drawing.Point(37, 32);
            this.m_txtBoxBackupFileLocation.MaxLength = 32767;
            this.m_txtBoxBackupFileLocation.MultiLine = false;
            this.m_txtBoxBackupFileLocation.Name = "m_txtBoxBackupFileLocation";
            this.m_txtBoxBackupFileLocation.PasswordChar = '\0';
            this.m_txtBoxBackupFileLocation.ReadOnly = true;
            this.m_txtBoxBackupFileLocation.ShortcutsEnabled = true;
            this.m_txtBoxBackupFileLocation.Size = new System.Drawing.Size(364, 23);
            this.m_txtBoxBackupFileLocation.Style = CommonCustomControlLib.CustomControls.CustomTextBox.STYLE_TYPE.NONE_STYLE;
            this.m_txtBoxBackupFileLocation.TabIndex = 5;
            this.m_txtBoxBackupFileLocation.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_txtBoxBackupFileLocation.UpperCaseOnly = false;
            this.m_txtBoxBackupFileLocation.UseSystemPasswordChar = false;
            // 
            // m_lblBackupFileLocation
            // 
            this.m_lblBackupFileLocation.AutoSize = true;
            this.m_lblBackupFileLocation.Location = new System.Drawing.Point(12, 11);
            this.m_lblBackupFileLocation.Name = "m_lblBackupFileLocation";
            this.m_lblBackupFileLocation.Size = new System.Drawing.Size(87, 14);
            this.m_lblBackupFileLocation.TabIndex = 6;
            this.m_lblBackupFileLocation.Text = "백업 파일 경로";
            // 
            // m_lblProgressPercent
            // 
            this.m_lblProgressPercent.AutoSize = true;
            this.m_lblProgressPercent.Location = new System.Drawing.Point(407, 113);
            this.m_lblProgressPercent.Name = "m_lblProgressPercent";
            this.m_lblProgressPercent.Size = new System.Drawing.Size(54, 14);
            this.m_lblProgressPercent.TabIndex = 7;
            this.m_lblProgressPercent.Text = "__n%__";
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(6, 9);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(33, 14);
            this.m_lblTitle.TabIndex = 8;
            this.m_lblTitle.Text = "백업";
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Location = new System.Drawing.Point(12, 94);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(31, 14);
            this.m_lblStatus.TabIndex = 8;
            this.m_lblStatus.Text = "상태";
            // 
            // m_btnReport
            // 
            this.m_btnReport.ButtonState = CommonCustomControlLib.CustomControls.ButtonState.ST_UNCLICKED;
            this.m_btnReport.ButtonToggled = false;
            this.m_btnReport.Location = new System.Drawing.Point(354, 137);
            this.m_btnReport.ManualStateChange = false;
            this.m_btnReport.Name = "m_btnReport";
            this.m_btnReport.Size = new System.Drawing.Size(115, 23);
            this.m_btnReport.Style = CommonCustomControlLib.CustomControls.CustomButton.STYLE_TYPE.ST_NORMAL;
            this.m_btnReport.TabIndex = 9;
            this.m_btnReport.Text = "Report";
            this.m_btnReport.TextBounds = new System.Drawing.Rectangle(0, 4, 40, 15);
            this.m_btnReport.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnReport.UseVisualStyleBackColor = true;
            this.m_btnReport.BtnClick += new System.EventHandler(this.m_btnReport_BtnClick);
            // 
            // EventLogBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(475, 201);
            this.CloseButtonImageSet = ((System.Drawing.Image)(resources.GetObject("$this.CloseButtonImageSet")));
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventLogBackup";
            this.Resizable = false;
            this.Text = "EventLogBackup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventLogBackup_FormClosing);
            this.Shown += new System.EventHandler(this.EventLogBackup_Shown);
            this.FormHeader.ResumeLayout(false);
            this.FormHeader.PerformLayout();
            this.FormBody.ResumeLayout(false);
            this.FormBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CommonCustomControlLib.CustomButtonEx m_btnSelectBackupFileLocation;
        private CommonCustomControlLib.CustomTextButtonEx m_btnBackup;
        private CommonCustomControlLib.CustomTextButtonEx m_btnBackupClose;
        private CommonCustomControlLib.CustomTextButtonEx m_btnBackupStop;

        private CustomControls.CustomProgressBar m_ProgressBar;
        private CommonCustomControlLib.CustomTextBoxEx m_txtBoxBackupFileLocation;

        private System.Windows.Forms.Label m_lblBackupFileLocation;
        private System.Windows.Forms.Label m_lblProgressPercent;
        private System.Windows.Forms.Label m_lblTitle;
        private System.Windows.Forms.Label m_lblStatus;
        private CommonCustomControlLib.CustomTextButtonEx m_btnReport;
    }
}
