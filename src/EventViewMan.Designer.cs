using CommonCustomControlLib;
using CommonCustomControlLib.CustomDateTimePicker;
using CommonLib;
using CommonMenuControlLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DllEventViewMan
{
    public partial class EventViewMan
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventViewMan));
            this.m_ckAutoMonthlyReport = new CommonCustomControlLib.CustomCheckBoxEx();
            this.m_btnScrollLock = new CommonCustomControlLib.CustomButtonEx();
            this.m_btnThumbnailList = new CommonCustomControlLib.CustomButtonEx();
            this.m_btnSearchDataDelete = new CommonCustomControlLib.CustomButtonEx();
            this.m_LogSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_SnapShotPrintDlg = new System.Windows.Forms.PrintDialog();
            this.m_SnapShotPrintDoc = new System.Drawing.Printing.PrintDocument();
            this.m_btRightList = new CommonCustomControlLib.CustomButtonEx();
            this.m_btLeftList = new CommonCustomControlLib.CustomButtonEx();
            this.m_btnEventLogBackup = new CommonCustomControlLib.CustomButtonEx();
            this.m_btnReportFromServer = new CommonCustomControlLib.CustomButtonEx();
            this.FormUpper = new DllEventViewMan.DoubleBufferPanel();
            this.EventMenu = new CommonMenuControlLib.CommonUpperViewMenu();
            this.m_lbListPage = new DllEventViewMan.DoubleBufferLabel();
            this.LiveTab = new DllEventViewMan.CustomTextButtonEx();
            this.LogSearchTab = new DllEventViewMan.CustomTextButtonEx();
            this.m_LivePanel = new DllEventViewMan.DoubleBufferPanel();
            this.m_LiveSplitContainer = new System.Windows.Forms.SplitContainer();
            this.m_ThumbnailList = new CommonCustomControlLib.CustomThumbnailList();
            this.m_LiveEventListView = new CommonCustomControlLib.DataListViewEx();
            this.m_btnEventSearch = new CommonCustomControlLib.CustomButtonEx();
            this.m_lbListPageTotalNumber = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbListPageTotal = new DllEventViewMan.DoubleBufferLabel();
            this.m_LiveSideMenuPanel = new DllEventViewMan.DoubleBufferPanel();
            this.m_btnManualReport = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_btnGetFilter = new DllEventViewMan.CustomTextButtonEx();
            this.m_btnSetFilter = new DllEventViewMan.CustomTextButtonEx();
            this.m_EvtInfoBoxPanel = new DllEventViewMan.DoubleBufferPanel();
            this.m_btnGoogleReFresh = new CommonCustomControlLib.CustomButtonEx();
            this.m_lblGoogleSearch = new System.Windows.Forms.Label();
            this.m_lblEventLocation = new System.Windows.Forms.Label();
            this.m_picSeparteIndicator = new System.Windows.Forms.PictureBox();
            this.m_btnRepeatPlay = new CommonCustomControlLib.CustomButtonEx();
            this.m_btnGISRight = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_btnGISLeft = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_btnSeqPlayCtrl = new CommonCustomControlLib.CustomButtonEx();
            this.m_lblWidthTest = new System.Windows.Forms.Label();
            this.m_btnZoomBackToBasic = new CommonCustomControlLib.CustomButtonEx();
            this.m_btnZoomOut = new CommonCustomControlLib.CustomButtonEx();
            this.m_btnZoomIn = new CommonCustomControlLib.CustomButtonEx();
            this.m_cbLinkedCamera = new CommonCustomControlLib.CustomComboBoxEx();
            this.m_lbLinkedCam = new System.Windows.Forms.Label();
            this.m_btnGoto = new CommonCustomControlLib.CustomButtonEx();
            this.m_lbGoto = new System.Windows.Forms.Label();
            this.m_GotoTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.m_btnHistory = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_btConfirm = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_cbConfirmMsgKind = new CommonCustomControlLib.CustomComboBoxEx();
            this.m_txtConfirmMsg = new System.Windows.Forms.TextBox();
            this.m_lbConfimMessage = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbConfirm = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbStatus = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbStatusText = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbTime = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbTimeText = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbUserName = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbUserNameText = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbDeviceInfo = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbDeviceInfoText = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbEvtType = new DllEventViewMan.DoubleBufferLabel();
            this.m_lbEvtTypeText = new DllEventViewMan.DoubleBufferLabel();
            this.m_RealTimeEvtScrollTree = new CommonCustomControlLib.CustomScrollTree();
            this.m_EventSearchListView = new CommonCustomControlLib.DataListViewEx();
            this.m_EvtSearchSideMenuPanel = new DllEventViewMan.DoubleBufferPanel();
            this.FormHeader.SuspendLayout();
            this.FormBody.SuspendLayout();
            this.FormUpper.SuspendLayout();
            this.m_LivePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_LiveSplitContainer)).BeginInit();
            this.m_LiveSplitContainer.Panel1.SuspendLayout();
            this.m_LiveSplitContainer.Panel2.SuspendLayout();
            this.m_LiveSplitContainer.SuspendLayout();
            this.m_EvtInfoBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picSeparteIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbLinkedCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbConfirmMsgKind)).BeginInit();
            this.SuspendLayout();
            // 
            // FormHeader
            // 
            this.FormHeader.BackColor = System.Drawing.Color.Transparent;
            this.FormHeader.BackgroundImage = global::DllEventViewMan.Properties.Resource.top_window_bg;
            this.FormHeader.Location = new System.Drawing.Point(0, 0);
            this.FormHeader.Size = new System.Drawing.Size(1152, 29);
            // 
            // FormBody
            // 
            this.FormBody.Controls.Add(this.m_btnReportFromServer);
            this.FormBody.Controls.Add(this.m_btnEventLogBackup);
            this.FormBody.Controls.Add(this.m_lbListPage);
            this.FormBody.Controls.Add(this.m_btLeftList);
            this.FormBody.Controls.Add(this.m_btRightList);
            this.FormBody.Controls.Add(this.LiveTab);
            this.FormBody.Controls.Add(this.LogSearchTab);
            this.FormBody.Controls.Add(this.m_LivePanel);
            this.FormBody.Controls.Add(this.m_btnSearchDataDelete);
            this.FormBody.Controls.Add(this.m_btnScrollLock);
            this.FormBody.Controls.Add(this.m_btnThumbnailList);
            this.FormBody.Controls.Add(this.m_ckAutoMonthlyReport);
            this.FormBody.Location = new System.Drawing.Point(0, 29);
            this.FormBody.Size = new System.Drawing.Size(1152, 835);
            this.FormBody.SizeChanged += new System.EventHandler(this.FormBody_SizeChanged);
            this.FormBody.Resize += new System.EventHandler(this.FormBody_Resize);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(997, 5);
            // 
            // MaximizeButton
            // 
            this.MaximizeButton.Location = new System.Drawing.Point(976, 5);
            // 
            // RestoreButton
            // 
            this.RestoreButton.Location = new System.Drawing.Point(976, 5);
            // 
            // MinimizeButton
            // 
            this.MinimizeButton.Location = new System.Drawing.Point(955, 5);
            // 
            // m_ckAutoMonthlyReport
            // 
            this.m_ckAutoMonthlyReport.AutoSize = true;
            this.m_ckAutoMonthlyReport.Font = new System.Drawing.Font("Tahoma", 10F);
            this.m_ckAutoMonthlyReport.Location = new System.Drawing.Point(745, 39);
            this.m_ckAutoMonthlyReport.Name = "m_ckAutoMonthlyReport";
            this.m_ckAutoMonthlyReport.Size = new System.Drawing.Size(165, 21);
            this.m_ckAutoMonthlyReport.Style = 0;
            this.m_ckAutoMonthlyReport.TabIndex = 46;
            this.m_ckAutoMonthlyReport.Text = "월별 보고서 자동 생성";
            this.m_ckAutoMonthlyReport.UseVisualStyleBackColor = true;
            this.m_ckAutoMonthlyReport.Visible = false;
            this.m_ckAutoMonthlyReport.Click += new System.EventHandler(this.m_ckAutoMonthlyReport_Click);
            // 
            // m_btnScrollLock
            // 
            this.m_btnScrollLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnScrollLock.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnScrollLock.BackgroundImageSet")))};
            this.m_btnScrollLock.BtnSelected = false;
            this.m_btnScrollLock.ButtonState = 0;
            this.m_btnScrollLock.ButtonToggled = false;
            this.m_btnScrollLock.ISToggle = false;
            this.m_btnScrollLock.Location = new System.Drawing.Point(1096, 39);
            this.m_btnScrollLock.ManualStateChange = false;
            this.m_btnScrollLock.MaximumSize = new System.Drawing.Size(27, 23);
            this.m_btnScrollLock.MinimumSize = new System.Drawing.Size(27, 23);
            this.m_btnScrollLock.Name = "m_btnScrollLock";
            this.m_btnScrollLock.Size = new System.Drawing.Size(27, 23);
            this.m_btnScrollLock.Style = 0;
            this.m_btnScrollLock.TabIndex = 25;
            this.m_btnScrollLock.Text = "customButtonEx1";
            this.m_btnScrollLock.ToggleON = false;
            this.m_btnScrollLock.ToolTipText = "";
            this.m_btnScrollLock.UseVisualStyleBackColor = true;
            this.m_btnScrollLock.Click += new System.EventHandler(this.ScrollLockBt_Click);
            // 
            // m_btnThumbnailList
            // 
            this.m_btnThumbnailList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnThumbnailList.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllEventViewMan.Properties.Resource.Thumbnail};
            this.m_btnThumbnailList.BtnSelected = false;
            this.m_btnThumbnailList.ButtonState = 0;
            this.m_btnThumbnailList.ButtonToggled = true;
            this.m_btnThumbnailList.ISToggle = false;
            this.m_btnThumbnailList.Location = new System.Drawing.Point(1070, 39);
            this.m_btnThumbnailList.ManualStateChange = false;
            this.m_btnThumbnailList.MaximumSize = new System.Drawing.Size(27, 23);
            this.m_btnThumbnailList.MinimumSize = new System.Drawing.Size(27, 23);
            this.m_btnThumbnailList.Name = "m_btnThumbnailList";
            this.m_btnThumbnailList.Size = new System.Drawing.Size(27, 23);
            this.m_btnThumbnailList.Style = 0;
            this.m_btnThumbnailList.TabIndex = 25;
            this.m_btnThumbnailList.Text = "customButtonEx1";
            this.m_btnThumbnailList.ToggleON = false;
            this.m_btnThumbnailList.ToolTipText = "";
            this.m_btnThumbnailList.UseVisualStyleBackColor = true;
            this.m_btnThumbnailList.Click += new System.EventHandler(this.ThumbnailListBt_Click);
            // 
            // m_btnSearchDataDelete
            // 
            this.m_btnSearchDataDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnSearchDataDelete.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnSearchDataDelete.BackgroundImageSet")))};
            this.m_btnSearchDataDelete.BtnSelected = false;
            this.m_btnSearchDataDelete.ButtonState = 0;
            this.m_btnSearchDataDelete.ButtonToggled = false;
            this.m_btnSearchDataDelete.ISToggle = false;
            this.m_btnSearchDataDelete.Location = new System.Drawing.Point(1121, 39);
            this.m_btnSearchDataDelete.ManualStateChange = false;
            this.m_btnSearchDataDelete.MaximumSize = new System.Drawing.Size(27, 23);
            this.m_btnSearchDataDelete.MinimumSize = new System.Drawing.Size(27, 23);
            this.m_btnSearchDataDelete.Name = "m_btnSearchDataDelete";
            this.m_btnSearchDataDelete.Size = new System.Drawing.Size(27, 23);
            this.m_btnSearchDataDelete.Style = 0;
            this.m_btnSearchDataDelete.TabIndex = 8;
            this.m_btnSearchDataDelete.Text = "customButtonEx1";
            this.m_btnSearchDataDelete.ToggleON = false;
            this.m_btnSearchDataDelete.ToolTipText = "";
            this.m_btnSearchDataDelete.UseVisualStyleBackColor = true;
            this.m_btnSearchDataDelete.Click += new System.EventHandler(this.SearchDataDelBt_Click);
            // 
            // m_SnapShotPrintDlg
            // 
            this.m_SnapShotPrintDlg.UseEXDialog = true;
            // 
            // m_btRightList
            // 
            this.m_btRightList.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btRightList.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btRightList.BackgroundImageSet")))};
            this.m_btRightList.BtnSelected = false;
            this.m_btRightList.ButtonState = 0;
            this.m_btRightList.ButtonToggled = false;
            this.m_btRightList.ISToggle = false;
            this.m_btRightList.Location = new System.Drawing.Point(730, 464);
            this.m_btRightList.ManualStateChange = false;
            this.m_btRightList.MaximumSize = new System.Drawing.Size(49, 27);
            this.m_btRightList.MinimumSize = new System.Drawing.Size(49, 27);
            this.m_btRightList.Name = "m_btRightList";
            this.m_btRightList.Size = new System.Drawing.Size(49, 27);
            this.m_btRightList.Style = 0;
            this.m_btRightList.TabIndex = 25;
            this.m_btRightList.Text = "customButtonEx1";
            this.m_btRightList.ToggleON = false;
            this.m_btRightList.ToolTipText = "";
            this.m_btRightList.UseVisualStyleBackColor = true;
            this.m_btRightList.Click += new System.EventHandler(this.m_btRightList_Click);
            // 
            // m_btLeftList
            // 
            this.m_btLeftList.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btLeftList.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btLeftList.BackgroundImageSet")))};
            this.m_btLeftList.BtnSelected = false;
            this.m_btLeftList.ButtonState = 0;
            this.m_btLeftList.ButtonToggled = false;
            this.m_btLeftList.ISToggle = false;
            this.m_btLeftList.Location = new System.Drawing.Point(570, 464);
            this.m_btLeftList.ManualStateChange = false;
            this.m_btLeftList.MaximumSize = new System.Drawing.Size(49, 27);
            this.m_btLeftList.MinimumSize = new System.Drawing.Size(49, 27);
            this.m_btLeftList.Name = "m_btLeftList";
            this.m_btLeftList.Size = new System.Drawing.Size(49, 27);
            this.m_btLeftList.Style = 0;
            this.m_btLeftList.TabIndex = 25;
            this.m_btLeftList.Text = "customButtonEx1";
            this.m_btLeftList.ToggleON = false;
            this.m_btLeftList.ToolTipText = "";
            this.m_btLeftList.UseVisualStyleBackColor = true;
            this.m_btLeftList.Click += new System.EventHandler(this.m_btLeftList_Click);
            // 
            // m_btnEventLogBackup
            // 
            this.m_btnEventLogBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnEventLogBackup.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnEventLogBackup.BackgroundImageSet")))};
            this.m_btnEventLogBackup.BtnSelected = false;
            this.m_btnEventLogBackup.ButtonState = 0;
            this.m_btnEventLogBackup.ButtonToggled = false;
            this.m_btnEventLogBackup.Enabled = false;
            this.m_btnEventLogBackup.ISToggle = false;
            this.m_btnEventLogBackup.Location = new System.Drawing.Point(1046, 39);
            this.m_btnEventLogBackup.ManualStateChange = false;
            this.m_btnEventLogBackup.MaximumSize = new System.Drawing.Size(45, 23);
            this.m_btnEventLogBackup.MinimumSize = new System.Drawing.Size(45, 23);
            this.m_btnEventLogBackup.Name = "m_btnEventLogBackup";
            this.m_btnEventLogBackup.Size = new System.Drawing.Size(45, 23);
            this.m_btnEventLogBackup.Style = 0;
            this.m_btnEventLogBackup.TabIndex = 49;
            this.m_btnEventLogBackup.Text = "customButtonEx1";
            this.m_btnEventLogBackup.ToggleON = false;
            this.m_btnEventLogBackup.ToolTipText = "";
            this.m_btnEventLogBackup.UseVisualStyleBackColor = true;
            this.m_btnEventLogBackup.Click += new System.EventHandler(this.m_btnEventLogBackup_Click);
            // 
            // m_btnReportFromServer
            // 
            this.m_btnReportFromServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnReportFromServer.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnReportFromServer.BackgroundImageSet")))};
            this.m_btnReportFromServer.BtnSelected = false;
            this.m_btnReportFromServer.ButtonState = 0;
            this.m_btnReportFromServer.ButtonToggled = false;
            this.m_btnReportFromServer.ISToggle = false;
            this.m_btnReportFromServer.Location = new System.Drawing.Point(1020, 39);
            this.m_btnReportFromServer.ManualStateChange = false;
            this.m_btnReportFromServer.MaximumSize = new System.Drawing.Size(52, 23);
            this.m_btnReportFromServer.MinimumSize = new System.Drawing.Size(10, 10);
            this.m_btnReportFromServer.Name = "m_btnReportFromServer";
            this.m_btnReportFromServer.Size = new System.Drawing.Size(26, 23);
            this.m_btnReportFromServer.Style = 0;
            this.m_btnReportFromServer.TabIndex = 50;
            this.m_btnReportFromServer.Text = "customButtonEx1";
            this.m_btnReportFromServer.ToggleON = false;
            this.m_btnReportFromServer.ToolTipText = "";
            this.m_btnReportFromServer.UseVisualStyleBackColor = true;
            this.m_btnReportFromServer.Click += new System.EventHandler(this.ReportFromServer_Click);
            // 
            // FormUpper
            // 
            this.FormUpper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FormUpper.BackgroundImage = global::DllEventViewMan.Properties.Resource.top_header_bg;
            this.FormUpper.Controls.Add(this.EventMenu);
            this.FormUpper.Location = new System.Drawing.Point(0, 29);
            this.FormUpper.Name = "FormUpper";
            this.FormUpper.Size = new System.Drawing.Size(1152, 38);
            this.FormUpper.TabIndex = 3;
            // 
            // EventMenu
            // 
            this.EventMenu.BackColor = System.Drawing.Color.Transparent;
            this.EventMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.EventMenu.bBroadCastRunning = false;
            this.EventMenu.bVMMRunning = false;
            this.EventMenu.Location = new System.Drawing.Point(0, 0);
            this.EventMenu.Name = "EventMenu";
            this.EventMenu.Size = new System.Drawing.Size(1022, 34);
            this.EventMenu.TabIndex = 0;
            this.EventMenu.VdmProcess = null;
            // 
            // m_lbListPage
            // 
            this.m_lbListPage.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_lbListPage.AutoSize = true;
            this.m_lbListPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.m_lbListPage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbListPage.Location = new System.Drawing.Point(640, 466);
            this.m_lbListPage.Name = "m_lbListPage";
            this.m_lbListPage.Size = new System.Drawing.Size(42, 14);
            this.m_lbListPage.TabIndex = 10;
            this.m_lbListPage.Text = " 0 ~ 0";
            // 
            // LiveTab
            // 
            this.LiveTab.BackColor = System.Drawing.Color.Transparent;
            this.LiveTab.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("LiveTab.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("LiveTab.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("LiveTab.BackgroundImageSet2"))),
        null};
            this.LiveTab.ButtonState = 0;
            this.LiveTab.ButtonToggled = false;
            this.LiveTab.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
            this.LiveTab.Location = new System.Drawing.Point(3, 40);
            this.LiveTab.ManualStateChange = false;
            this.LiveTab.Name = "LiveTab";
            this.LiveTab.Size = new System.Drawing.Size(75, 23);
            this.LiveTab.Style = 2;
            this.LiveTab.TabIndex = 46;
            this.LiveTab.Text = "Live Event";
            this.LiveTab.TextBounds = new System.Drawing.Rectangle(0, 5, 80, 12);
            this.LiveTab.TransparentColor = System.Drawing.Color.Empty;
            this.LiveTab.UseVisualStyleBackColor = false;
            this.LiveTab.BtnClick += new System.EventHandler(this.LiveTab_BtnClick);
            // 
            // LogSearchTab
            // 
            this.LogSearchTab.BackColor = System.Drawing.Color.Transparent;
            this.LogSearchTab.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("LogSearchTab.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("LogSearchTab.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("LogSearchTab.BackgroundImageSet2"))),
        null};
            this.LogSearchTab.ButtonState = 0;
            this.LogSearchTab.ButtonToggled = false;
            this.LogSearchTab.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
            this.LogSearchTab.Location = new System.Drawing.Point(77, 40);
            this.LogSearchTab.ManualStateChange = false;
            this.LogSearchTab.Name = "LogSearchTab";
            this.LogSearchTab.Size = new System.Drawing.Size(87, 23);
            this.LogSearchTab.Style = 2;
            this.LogSearchTab.TabIndex = 45;
            this.LogSearchTab.Text = "Event Search";
            this.LogSearchTab.TextBounds = new System.Drawing.Rectangle(-5, 5, 80, 12);
            this.LogSearchTab.TransparentColor = System.Drawing.Color.Empty;
            this.LogSearchTab.UseVisualStyleBackColor = false;
            this.LogSearchTab.BtnClick += new System.EventHandler(this.LogSearchTab_BtnClick);
            // 
            // m_LivePanel
            // 
            this.m_LivePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LivePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.m_LivePanel.Controls.Add(this.m_LiveSplitContainer);
            this.m_LivePanel.Controls.Add(this.m_btnEventSearch);
            this.m_LivePanel.Controls.Add(this.m_lbListPageTotalNumber);
            this.m_LivePanel.Controls.Add(this.m_lbListPageTotal);
            this.m_LivePanel.Controls.Add(this.m_LiveSideMenuPanel);
            this.m_LivePanel.Controls.Add(this.m_btnManualReport);
            this.m_LivePanel.Controls.Add(this.m_btnGetFilter);
            this.m_LivePanel.Controls.Add(this.m_btnSetFilter);
            this.m_LivePanel.Controls.Add(this.m_EvtInfoBoxPanel);
            this.m_LivePanel.Controls.Add(this.m_RealTimeEvtScrollTree);
            this.m_LivePanel.Controls.Add(this.m_EventSearchListView);
            this.m_LivePanel.Location = new System.Drawing.Point(3, 62);
            this.m_LivePanel.Name = "m_LivePanel";
            this.m_LivePanel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.m_LivePanel.Size = new System.Drawing.Size(1147, 766);
            this.m_LivePanel.TabIndex = 0;
            this.m_LivePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.LivePanel_Paint);
            // 
            // m_LiveSplitContainer
            // 
            this.m_LiveSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LiveSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.m_LiveSplitContainer.IsSplitterFixed = true;
            this.m_LiveSplitContainer.Location = new System.Drawing.Point(264, 5);
            this.m_LiveSplitContainer.Name = "m_LiveSplitContainer";
            this.m_LiveSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_LiveSplitContainer.Panel1
            // 
            this.m_LiveSplitContainer.Panel1.Controls.Add(this.m_ThumbnailList);
            this.m_LiveSplitContainer.Panel1MinSize = 85;
            // 
            // m_LiveSplitContainer.Panel2
            // 
            this.m_LiveSplitContainer.Panel2.Controls.Add(this.m_LiveEventListView);
            this.m_LiveSplitContainer.Panel2MinSize = 120;
            this.m_LiveSplitContainer.Size = new System.Drawing.Size(874, 400);
            this.m_LiveSplitContainer.SplitterDistance = 85;
            this.m_LiveSplitContainer.SplitterWidth = 1;
            this.m_LiveSplitContainer.TabIndex = 51;
            // 
            // m_ThumbnailList
            // 
            this.m_ThumbnailList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.m_ThumbnailList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ThumbnailList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ThumbnailList.ForeColor = System.Drawing.Color.White;
            this.m_ThumbnailList.IsFixScroll = false;
            this.m_ThumbnailList.Location = new System.Drawing.Point(0, 0);
            this.m_ThumbnailList.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.m_ThumbnailList.Name = "m_ThumbnailList";
            this.m_ThumbnailList.Size = new System.Drawing.Size(874, 85);
            this.m_ThumbnailList.TabIndex = 49;
            this.m_ThumbnailList.ThumbnailDoubleClick += new System.EventHandler(this.ThumbnailList_ThumbnailDoubleClick);
            this.m_ThumbnailList.ViewThumbnailClick += new System.EventHandler(this.ThumbnailList_ViewThumbnailClick);
            this.m_ThumbnailList.HideViewThumnail += new System.EventHandler(this.ThumbnailList_HideViewThumnail);
            // 
            // m_LiveEventListView
            // 
            this.m_LiveEventListView.AbleSelectEmptyCell = false;
            this.m_LiveEventListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.m_LiveEventListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_LiveEventListView.DateFormatType = CommonLib.DATE_FORMAT_TYPE.DATE_FORMAT_YYYYMMDD_DOT;
            this.m_LiveEventListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_LiveEventListView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_LiveEventListView.FontSize = 8F;
            this.m_LiveEventListView.IsAbleChoiceSelect = false;
            this.m_LiveEventListView.IsAbleSelect = true;
            this.m_LiveEventListView.Location = new System.Drawing.Point(0, 0);
            this.m_LiveEventListView.Margin = new System.Windows.Forms.Padding(0);
            this.m_LiveEventListView.Name = "m_LiveEventListView";
            this.m_LiveEventListView.Size = new System.Drawing.Size(874, 314);
            this.m_LiveEventListView.TabIndex = 30;
            this.m_LiveEventListView.TimeFormatType = CommonLib.TIME_FORMAT_TYPE.TIME_FORMAT_AM_HHMMSS;
            // 
            // m_btnEventSearch
            // 
            this.m_btnEventSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnEventSearch.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnEventSearch.BackgroundImageSet")))};
            this.m_btnEventSearch.BtnSelected = false;
            this.m_btnEventSearch.ButtonState = 0;
            this.m_btnEventSearch.ButtonToggled = false;
            this.m_btnEventSearch.Enabled = false;
            this.m_btnEventSearch.ISToggle = false;
            this.m_btnEventSearch.Location = new System.Drawing.Point(220, 732);
            this.m_btnEventSearch.ManualStateChange = false;
            this.m_btnEventSearch.MaximumSize = new System.Drawing.Size(40, 23);
            this.m_btnEventSearch.MinimumSize = new System.Drawing.Size(40, 23);
            this.m_btnEventSearch.Name = "m_btnEventSearch";
            this.m_btnEventSearch.Size = new System.Drawing.Size(40, 23);
            this.m_btnEventSearch.Style = 0;
            this.m_btnEventSearch.TabIndex = 32;
            this.m_btnEventSearch.Text = "customButtonEx1";
            this.m_btnEventSearch.ToggleON = false;
            this.m_btnEventSearch.ToolTipText = "";
            this.m_btnEventSearch.UseVisualStyleBackColor = true;
            this.m_btnEventSearch.Click += new System.EventHandler(this.EventSearch_Click);
            // 
            // m_lbListPageTotalNumber
            // 
            this.m_lbListPageTotalNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_lbListPageTotalNumber.AutoSize = true;
            this.m_lbListPageTotalNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.m_lbListPageTotalNumber.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbListPageTotalNumber.Location = new System.Drawing.Point(676, 418);
            this.m_lbListPageTotalNumber.Name = "m_lbListPageTotalNumber";
            this.m_lbListPageTotalNumber.Size = new System.Drawing.Size(26, 14);
            this.m_lbListPageTotalNumber.TabIndex = 48;
            this.m_lbListPageTotalNumber.Text = " : 0";
            // 
            // m_lbListPageTotal
            // 
            this.m_lbListPageTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_lbListPageTotal.AutoSize = true;
            this.m_lbListPageTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.m_lbListPageTotal.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbListPageTotal.Location = new System.Drawing.Point(635, 418);
            this.m_lbListPageTotal.Name = "m_lbListPageTotal";
            this.m_lbListPageTotal.Size = new System.Drawing.Size(25, 14);
            this.m_lbListPageTotal.TabIndex = 47;
            this.m_lbListPageTotal.Text = "???";
            // 
            // m_LiveSideMenuPanel
            // 
            this.m_LiveSideMenuPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_LiveSideMenuPanel.Location = new System.Drawing.Point(3, 5);
            this.m_LiveSideMenuPanel.Name = "m_LiveSideMenuPanel";
            this.m_LiveSideMenuPanel.Size = new System.Drawing.Size(257, 720);
            this.m_LiveSideMenuPanel.TabIndex = 0;
            // 
            // m_btnManualReport
            // 
            this.m_btnManualReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnManualReport.ButtonState = 0;
            this.m_btnManualReport.ButtonToggled = false;
            this.m_btnManualReport.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnManualReport.ForeColor = System.Drawing.Color.White;
            this.m_btnManualReport.Location = new System.Drawing.Point(99, 735);
            this.m_btnManualReport.ManualStateChange = false;
            this.m_btnManualReport.Name = "m_btnManualReport";
            this.m_btnManualReport.Size = new System.Drawing.Size(80, 25);
            this.m_btnManualReport.Style = 2;
            this.m_btnManualReport.TabIndex = 29;
            this.m_btnManualReport.Text = "Manual Report";
            this.m_btnManualReport.TextBounds = new System.Drawing.Rectangle(-5, 5, 80, 12);
            this.m_btnManualReport.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnManualReport.UseVisualStyleBackColor = true;
            this.m_btnManualReport.Visible = false;
            this.m_btnManualReport.BtnClick += new System.EventHandler(this.m_btnManualReport_BtnClick);
            // 
            // m_btnGetFilter
            // 
            this.m_btnGetFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnGetFilter.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_btnGetFilter.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_btnGetFilter.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("m_btnGetFilter.BackgroundImageSet2"))),
        null};
            this.m_btnGetFilter.ButtonState = 0;
            this.m_btnGetFilter.ButtonToggled = false;
            this.m_btnGetFilter.Enabled = false;
            this.m_btnGetFilter.ForeColor = System.Drawing.Color.White;
            this.m_btnGetFilter.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(214)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(252))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))))};
            this.m_btnGetFilter.Location = new System.Drawing.Point(81, 634);
            this.m_btnGetFilter.ManualStateChange = false;
            this.m_btnGetFilter.Name = "m_btnGetFilter";
            this.m_btnGetFilter.Size = new System.Drawing.Size(128, 25);
            this.m_btnGetFilter.Style = 3;
            this.m_btnGetFilter.TabIndex = 28;
            this.m_btnGetFilter.Text = "월별 설정 불러오기";
            this.m_btnGetFilter.TextBounds = new System.Drawing.Rectangle(0, 5, 109, 12);
            this.m_btnGetFilter.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnGetFilter.UseVisualStyleBackColor = true;
            this.m_btnGetFilter.Visible = false;
            this.m_btnGetFilter.BtnClick += new System.EventHandler(this.m_btnGetFilter_BtnClick);
            // 
            // m_btnSetFilter
            // 
            this.m_btnSetFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSetFilter.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_btnSetFilter.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_btnSetFilter.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("m_btnSetFilter.BackgroundImageSet2"))),
        null};
            this.m_btnSetFilter.ButtonState = 0;
            this.m_btnSetFilter.ButtonToggled = false;
            this.m_btnSetFilter.Enabled = false;
            this.m_btnSetFilter.ForeColor = System.Drawing.Color.White;
            this.m_btnSetFilter.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(214)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(252))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))))};
            this.m_btnSetFilter.Location = new System.Drawing.Point(7, 634);
            this.m_btnSetFilter.ManualStateChange = false;
            this.m_btnSetFilter.Name = "m_btnSetFilter";
            this.m_btnSetFilter.Size = new System.Drawing.Size(71, 25);
            this.m_btnSetFilter.Style = 3;
            this.m_btnSetFilter.TabIndex = 27;
            this.m_btnSetFilter.Text = "월별 설정";
            this.m_btnSetFilter.TextBounds = new System.Drawing.Rectangle(0, 5, 57, 12);
            this.m_btnSetFilter.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnSetFilter.UseVisualStyleBackColor = true;
            this.m_btnSetFilter.Visible = false;
            this.m_btnSetFilter.BtnClick += new System.EventHandler(this.m_btnSetFilter_BtnClick);
            // 
            // m_EvtInfoBoxPanel
            // 
            this.m_EvtInfoBoxPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnGoogleReFresh);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lblGoogleSearch);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lblEventLocation);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_picSeparteIndicator);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnRepeatPlay);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnGISRight);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnGISLeft);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnSeqPlayCtrl);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lblWidthTest);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnZoomBackToBasic);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnZoomOut);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnZoomIn);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_cbLinkedCamera);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbLinkedCam);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnGoto);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbGoto);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_GotoTimePicker);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btnHistory);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_btConfirm);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_cbConfirmMsgKind);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_txtConfirmMsg);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbConfimMessage);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbConfirm);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbStatus);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbStatusText);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbTime);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbTimeText);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbUserName);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbUserNameText);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbDeviceInfo);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbDeviceInfoText);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbEvtType);
            this.m_EvtInfoBoxPanel.Controls.Add(this.m_lbEvtTypeText);
            this.m_EvtInfoBoxPanel.Location = new System.Drawing.Point(266, 377);
            this.m_EvtInfoBoxPanel.Name = "m_EvtInfoBoxPanel";
            this.m_EvtInfoBoxPanel.Size = new System.Drawing.Size(871, 387);
            this.m_EvtInfoBoxPanel.TabIndex = 1;
            // 
            // m_btnGoogleReFresh
            // 
            this.m_btnGoogleReFresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnGoogleReFresh.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnGoogleReFresh.BackgroundImageSet")))};
            this.m_btnGoogleReFresh.BtnSelected = false;
            this.m_btnGoogleReFresh.ButtonState = 0;
            this.m_btnGoogleReFresh.ButtonToggled = false;
            this.m_btnGoogleReFresh.ISToggle = false;
            this.m_btnGoogleReFresh.Location = new System.Drawing.Point(270, 304);
            this.m_btnGoogleReFresh.ManualStateChange = false;
            this.m_btnGoogleReFresh.MaximumSize = new System.Drawing.Size(52, 50);
            this.m_btnGoogleReFresh.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_btnGoogleReFresh.Name = "m_btnGoogleReFresh";
            this.m_btnGoogleReFresh.Size = new System.Drawing.Size(30, 26);
            this.m_btnGoogleReFresh.Style = 0;
            this.m_btnGoogleReFresh.TabIndex = 51;
            this.m_btnGoogleReFresh.Text = "customButtonEx1";
            this.m_btnGoogleReFresh.ToggleON = false;
            this.m_btnGoogleReFresh.ToolTipText = "";
            this.m_btnGoogleReFresh.UseVisualStyleBackColor = true;
            this.m_btnGoogleReFresh.Click += new System.EventHandler(this.BtnGoogleRefresh_Click);
            // 
            // m_lblGoogleSearch
            // 
            this.m_lblGoogleSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblGoogleSearch.AutoSize = true;
            this.m_lblGoogleSearch.Location = new System.Drawing.Point(337, 312);
            this.m_lblGoogleSearch.Name = "m_lblGoogleSearch";
            this.m_lblGoogleSearch.Size = new System.Drawing.Size(29, 12);
            this.m_lblGoogleSearch.TabIndex = 58;
            this.m_lblGoogleSearch.Text = "1/30";
            // 
            // m_lblEventLocation
            // 
            this.m_lblEventLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblEventLocation.AutoSize = true;
            this.m_lblEventLocation.Location = new System.Drawing.Point(12, 44);
            this.m_lblEventLocation.Name = "m_lblEventLocation";
            this.m_lblEventLocation.Size = new System.Drawing.Size(183, 12);
            this.m_lblEventLocation.TabIndex = 57;
            this.m_lblEventLocation.Text = "구글맵 이벤트 발생 위치";
            // 
            // m_picSeparteIndicator
            // 
            this.m_picSeparteIndicator.Image = global::DllEventViewMan.Properties.Resource.line;
            this.m_picSeparteIndicator.Location = new System.Drawing.Point(294, 362);
            this.m_picSeparteIndicator.Name = "m_picSeparteIndicator";
            this.m_picSeparteIndicator.Size = new System.Drawing.Size(3, 23);
            this.m_picSeparteIndicator.TabIndex = 55;
            this.m_picSeparteIndicator.TabStop = false;
            // 
            // m_btnRepeatPlay
            // 
            this.m_btnRepeatPlay.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllEventViewMan.Properties.Resource.Live_event_repeat};
            this.m_btnRepeatPlay.BtnSelected = false;
            this.m_btnRepeatPlay.ButtonState = 0;
            this.m_btnRepeatPlay.ButtonToggled = false;
            this.m_btnRepeatPlay.Enabled = false;
            this.m_btnRepeatPlay.ISToggle = false;
            this.m_btnRepeatPlay.Location = new System.Drawing.Point(299, 362);
            this.m_btnRepeatPlay.ManualStateChange = false;
            this.m_btnRepeatPlay.Name = "m_btnRepeatPlay";
            this.m_btnRepeatPlay.Size = new System.Drawing.Size(44, 23);
            this.m_btnRepeatPlay.Style = 0;
            this.m_btnRepeatPlay.TabIndex = 54;
            this.m_btnRepeatPlay.Text = "customButtonEx2";
            this.m_btnRepeatPlay.ToggleON = false;
            this.m_btnRepeatPlay.ToolTipText = "";
            this.m_btnRepeatPlay.UseVisualStyleBackColor = true;
            this.m_btnRepeatPlay.Click += new System.EventHandler(this.m_btnRepeatPlay_Click);
            // 
            // m_btnGISRight
            // 
            this.m_btnGISRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnGISRight.ButtonState = 0;
            this.m_btnGISRight.ButtonToggled = false;
            this.m_btnGISRight.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnGISRight.ForeColor = System.Drawing.Color.White;
            this.m_btnGISRight.Location = new System.Drawing.Point(372, 305);
            this.m_btnGISRight.ManualStateChange = false;
            this.m_btnGISRight.Name = "m_btnGISRight";
            this.m_btnGISRight.Size = new System.Drawing.Size(22, 25);
            this.m_btnGISRight.Style = 2;
            this.m_btnGISRight.TabIndex = 50;
            this.m_btnGISRight.Text = ">";
            this.m_btnGISRight.TextBounds = new System.Drawing.Rectangle(0, 5, 12, 15);
            this.m_btnGISRight.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnGISRight.UseVisualStyleBackColor = true;
            this.m_btnGISRight.BtnClick += new System.EventHandler(this.GISRight_BtnClick);
            // 
            // m_btnGISLeft
            // 
            this.m_btnGISLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnGISLeft.ButtonState = 0;
            this.m_btnGISLeft.ButtonToggled = false;
            this.m_btnGISLeft.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnGISLeft.ForeColor = System.Drawing.Color.White;
            this.m_btnGISLeft.Location = new System.Drawing.Point(309, 305);
            this.m_btnGISLeft.ManualStateChange = false;
            this.m_btnGISLeft.Name = "m_btnGISLeft";
            this.m_btnGISLeft.Size = new System.Drawing.Size(22, 25);
            this.m_btnGISLeft.Style = 2;
            this.m_btnGISLeft.TabIndex = 49;
            this.m_btnGISLeft.Text = "<";
            this.m_btnGISLeft.TextBounds = new System.Drawing.Rectangle(0, 5, 12, 15);
            this.m_btnGISLeft.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnGISLeft.UseVisualStyleBackColor = true;
            this.m_btnGISLeft.BtnClick += new System.EventHandler(this.m_btnGISLeft_BtnClick);
            // 
            // m_btnSeqPlayCtrl
            // 
            this.m_btnSeqPlayCtrl.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnSeqPlayCtrl.BackgroundImageSet")))};
            this.m_btnSeqPlayCtrl.BtnSelected = false;
            this.m_btnSeqPlayCtrl.ButtonState = 0;
            this.m_btnSeqPlayCtrl.ButtonToggled = false;
            this.m_btnSeqPlayCtrl.Enabled = false;
            this.m_btnSeqPlayCtrl.ISToggle = false;
            this.m_btnSeqPlayCtrl.Location = new System.Drawing.Point(98, 358);
            this.m_btnSeqPlayCtrl.ManualStateChange = false;
            this.m_btnSeqPlayCtrl.MaximumSize = new System.Drawing.Size(32, 33);
            this.m_btnSeqPlayCtrl.MinimumSize = new System.Drawing.Size(32, 33);
            this.m_btnSeqPlayCtrl.Name = "m_btnSeqPlayCtrl";
            this.m_btnSeqPlayCtrl.Size = new System.Drawing.Size(32, 33);
            this.m_btnSeqPlayCtrl.Style = 0;
            this.m_btnSeqPlayCtrl.TabIndex = 48;
            this.m_btnSeqPlayCtrl.Text = "customButtonEx1";
            this.m_btnSeqPlayCtrl.ToggleON = false;
            this.m_btnSeqPlayCtrl.ToolTipText = "";
            this.m_btnSeqPlayCtrl.UseVisualStyleBackColor = true;
            this.m_btnSeqPlayCtrl.Click += new System.EventHandler(this.m_btnSeqPlayCtrl_Click);
            // 
            // m_lblWidthTest
            // 
            this.m_lblWidthTest.AutoSize = true;
            this.m_lblWidthTest.Location = new System.Drawing.Point(639, 43);
            this.m_lblWidthTest.Name = "m_lblWidthTest";
            this.m_lblWidthTest.Size = new System.Drawing.Size(38, 12);
            this.m_lblWidthTest.TabIndex = 47;
            this.m_lblWidthTest.Text = "label1";
            this.m_lblWidthTest.Visible = false;
            // 
            // m_btnZoomBackToBasic
            // 
            this.m_btnZoomBackToBasic.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnZoomBackToBasic.BackgroundImageSet")))};
            this.m_btnZoomBackToBasic.BtnSelected = false;
            this.m_btnZoomBackToBasic.ButtonState = 0;
            this.m_btnZoomBackToBasic.ButtonToggled = false;
            this.m_btnZoomBackToBasic.Enabled = false;
            this.m_btnZoomBackToBasic.ISToggle = false;
            this.m_btnZoomBackToBasic.Location = new System.Drawing.Point(66, 361);
            this.m_btnZoomBackToBasic.ManualStateChange = false;
            this.m_btnZoomBackToBasic.MaximumSize = new System.Drawing.Size(33, 27);
            this.m_btnZoomBackToBasic.MinimumSize = new System.Drawing.Size(30, 24);
            this.m_btnZoomBackToBasic.Name = "m_btnZoomBackToBasic";
            this.m_btnZoomBackToBasic.Size = new System.Drawing.Size(30, 24);
            this.m_btnZoomBackToBasic.Style = 0;
            this.m_btnZoomBackToBasic.TabIndex = 43;
            this.m_btnZoomBackToBasic.Text = "customButtonEx1";
            this.m_btnZoomBackToBasic.ToggleON = false;
            this.m_btnZoomBackToBasic.ToolTipText = "";
            this.m_btnZoomBackToBasic.UseVisualStyleBackColor = true;
            this.m_btnZoomBackToBasic.Click += new System.EventHandler(this.ZoomBackToBasicBt_Click);
            // 
            // m_btnZoomOut
            // 
            this.m_btnZoomOut.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnZoomOut.BackgroundImageSet")))};
            this.m_btnZoomOut.BtnSelected = false;
            this.m_btnZoomOut.ButtonState = 0;
            this.m_btnZoomOut.ButtonToggled = false;
            this.m_btnZoomOut.Enabled = false;
            this.m_btnZoomOut.ISToggle = false;
            this.m_btnZoomOut.Location = new System.Drawing.Point(36, 361);
            this.m_btnZoomOut.ManualStateChange = false;
            this.m_btnZoomOut.MaximumSize = new System.Drawing.Size(33, 27);
            this.m_btnZoomOut.MinimumSize = new System.Drawing.Size(30, 24);
            this.m_btnZoomOut.Name = "m_btnZoomOut";
            this.m_btnZoomOut.Size = new System.Drawing.Size(30, 24);
            this.m_btnZoomOut.Style = 0;
            this.m_btnZoomOut.TabIndex = 42;
            this.m_btnZoomOut.Text = "customButtonEx1";
            this.m_btnZoomOut.ToggleON = false;
            this.m_btnZoomOut.ToolTipText = "";
            this.m_btnZoomOut.UseVisualStyleBackColor = true;
            this.m_btnZoomOut.Click += new System.EventHandler(this.ZoomOutBt_Click);
            // 
            // m_btnZoomIn
            // 
            this.m_btnZoomIn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnZoomIn.BackgroundImageSet")))};
            this.m_btnZoomIn.BtnSelected = false;
            this.m_btnZoomIn.ButtonState = 0;
            this.m_btnZoomIn.ButtonToggled = false;
            this.m_btnZoomIn.Enabled = false;
            this.m_btnZoomIn.ISToggle = false;
            this.m_btnZoomIn.Location = new System.Drawing.Point(6, 361);
            this.m_btnZoomIn.ManualStateChange = false;
            this.m_btnZoomIn.MaximumSize = new System.Drawing.Size(33, 27);
            this.m_btnZoomIn.MinimumSize = new System.Drawing.Size(30, 24);
            this.m_btnZoomIn.Name = "m_btnZoomIn";
            this.m_btnZoomIn.Size = new System.Drawing.Size(30, 24);
            this.m_btnZoomIn.Style = 0;
            this.m_btnZoomIn.TabIndex = 41;
            this.m_btnZoomIn.Text = "customButtonEx1";
            this.m_btnZoomIn.ToggleON = false;
            this.m_btnZoomIn.ToolTipText = "";
            this.m_btnZoomIn.UseVisualStyleBackColor = true;
            this.m_btnZoomIn.Click += new System.EventHandler(this.ZoomInBt_Click);
            // 
            // m_cbLinkedCamera
            // 
            this.m_cbLinkedCamera.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.BackgroundImageSet1")))};
            this.m_cbLinkedCamera.Direction = CommonCustomControlLib.CustomComboBox.ComboBoxThumbDirection.Down;
            this.m_cbLinkedCamera.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.DropDownAreaImageSet")))};
            this.m_cbLinkedCamera.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
            this.m_cbLinkedCamera.EditAbleIndex = 0;
            this.m_cbLinkedCamera.Enabled = false;
            this.m_cbLinkedCamera.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
            this.m_cbLinkedCamera.HorizontalMargin = 10;
            this.m_cbLinkedCamera.Location = new System.Drawing.Point(415, 40);
            this.m_cbLinkedCamera.Name = "m_cbLinkedCamera";
            this.m_cbLinkedCamera.nMaxDefaultViewer = 0;
            this.m_cbLinkedCamera.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.ScrollAreaImage")));
            this.m_cbLinkedCamera.SearchEnabled = true;
            this.m_cbLinkedCamera.SelectedIndex = 0;
            this.m_cbLinkedCamera.Size = new System.Drawing.Size(177, 23);
            this.m_cbLinkedCamera.Style = 0;
            this.m_cbLinkedCamera.TabIndex = 40;
            this.m_cbLinkedCamera.TabStop = false;
            this.m_cbLinkedCamera.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.ThumbBottomImage")));
            this.m_cbLinkedCamera.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.ThumbBottomSpanImage")));
            this.m_cbLinkedCamera.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.ThumbMiddleImage")));
            this.m_cbLinkedCamera.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.ThumbTopImage")));
            this.m_cbLinkedCamera.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbLinkedCamera.ThumbTopSpanImage")));
            this.m_cbLinkedCamera.SelectionChanged += new System.EventHandler(this.CameraCombo_SelectionChanged);
            // 
            // m_lbLinkedCam
            // 
            this.m_lbLinkedCam.AutoSize = true;
            this.m_lbLinkedCam.Location = new System.Drawing.Point(16, 60);
            this.m_lbLinkedCam.Name = "m_lbLinkedCam";
            this.m_lbLinkedCam.Size = new System.Drawing.Size(99, 12);
            this.m_lbLinkedCam.TabIndex = 39;
            this.m_lbLinkedCam.Text = "Linked Camera :";
            this.m_lbLinkedCam.Visible = false;
            // 
            // m_btnGoto
            // 
            this.m_btnGoto.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_btnGoto.BackgroundImageSet")))};
            this.m_btnGoto.BtnSelected = false;
            this.m_btnGoto.ButtonState = 0;
            this.m_btnGoto.ButtonToggled = false;
            this.m_btnGoto.Enabled = false;
            this.m_btnGoto.ISToggle = false;
            this.m_btnGoto.Location = new System.Drawing.Point(248, 362);
            this.m_btnGoto.ManualStateChange = false;
            this.m_btnGoto.MaximumSize = new System.Drawing.Size(44, 23);
            this.m_btnGoto.MinimumSize = new System.Drawing.Size(44, 23);
            this.m_btnGoto.Name = "m_btnGoto";
            this.m_btnGoto.Size = new System.Drawing.Size(44, 23);
            this.m_btnGoto.Style = 0;
            this.m_btnGoto.TabIndex = 38;
            this.m_btnGoto.Text = "customButtonEx1";
            this.m_btnGoto.ToggleON = false;
            this.m_btnGoto.ToolTipText = "";
            this.m_btnGoto.UseVisualStyleBackColor = true;
            this.m_btnGoto.Click += new System.EventHandler(this.SearchBtn_Click);
            // 
            // m_lbGoto
            // 
            this.m_lbGoto.AutoSize = true;
            this.m_lbGoto.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbGoto.Location = new System.Drawing.Point(130, 367);
            this.m_lbGoto.Name = "m_lbGoto";
            this.m_lbGoto.Size = new System.Drawing.Size(38, 14);
            this.m_lbGoto.TabIndex = 37;
            this.m_lbGoto.Text = "Go to";
            // 
            // m_GotoTimePicker
            // 
            this.m_GotoTimePicker.Enabled = false;
            this.m_GotoTimePicker.Location = new System.Drawing.Point(165, 362);
            this.m_GotoTimePicker.Name = "m_GotoTimePicker";
            this.m_GotoTimePicker.Size = new System.Drawing.Size(88, 24);
            this.m_GotoTimePicker.SpinDownBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_GotoTimePicker.SpinDownBackgroundImageSet")))};
            this.m_GotoTimePicker.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.m_GotoTimePicker.SpinUpBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_GotoTimePicker.SpinUpBackgroundImageSet")))};
            this.m_GotoTimePicker.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.m_GotoTimePicker.Style = CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker.SpinUpDownStyle.Vertical;
            this.m_GotoTimePicker.TabIndex = 36;
            // 
            // m_btnHistory
            // 
            this.m_btnHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnHistory.ButtonState = 0;
            this.m_btnHistory.ButtonToggled = false;
            this.m_btnHistory.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnHistory.ForeColor = System.Drawing.Color.White;
            this.m_btnHistory.Location = new System.Drawing.Point(681, 355);
            this.m_btnHistory.ManualStateChange = false;
            this.m_btnHistory.Name = "m_btnHistory";
            this.m_btnHistory.Size = new System.Drawing.Size(92, 25);
            this.m_btnHistory.Style = 2;
            this.m_btnHistory.TabIndex = 28;
            this.m_btnHistory.Text = "History";
            this.m_btnHistory.TextBounds = new System.Drawing.Rectangle(0, 5, 44, 12);
            this.m_btnHistory.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnHistory.UseVisualStyleBackColor = true;
            this.m_btnHistory.BtnClick += new System.EventHandler(this.m_btnHistory_BtnClick);
            // 
            // m_btConfirm
            // 
            this.m_btConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btConfirm.ButtonState = 0;
            this.m_btConfirm.ButtonToggled = false;
            this.m_btConfirm.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btConfirm.ForeColor = System.Drawing.Color.White;
            this.m_btConfirm.Location = new System.Drawing.Point(776, 355);
            this.m_btConfirm.ManualStateChange = false;
            this.m_btConfirm.Name = "m_btConfirm";
            this.m_btConfirm.Size = new System.Drawing.Size(92, 25);
            this.m_btConfirm.Style = 2;
            this.m_btConfirm.TabIndex = 26;
            this.m_btConfirm.Text = "Confirm";
            this.m_btConfirm.TextBounds = new System.Drawing.Rectangle(0, 5, 44, 12);
            this.m_btConfirm.TransparentColor = System.Drawing.Color.Empty;
            this.m_btConfirm.UseVisualStyleBackColor = true;
            this.m_btConfirm.BtnClick += new System.EventHandler(this.m_btConfirm_BtnClick);
            // 
            // m_cbConfirmMsgKind
            // 
            this.m_cbConfirmMsgKind.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.BackgroundImageSet1")))};
            this.m_cbConfirmMsgKind.Direction = CommonCustomControlLib.CustomComboBox.ComboBoxThumbDirection.Down;
            this.m_cbConfirmMsgKind.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.DropDownAreaImageSet")))};
            this.m_cbConfirmMsgKind.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
            this.m_cbConfirmMsgKind.EditAbleIndex = 0;
            this.m_cbConfirmMsgKind.Enabled = false;
            this.m_cbConfirmMsgKind.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbConfirmMsgKind.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
            this.m_cbConfirmMsgKind.HorizontalMargin = 10;
            this.m_cbConfirmMsgKind.Location = new System.Drawing.Point(550, 174);
            this.m_cbConfirmMsgKind.Name = "m_cbConfirmMsgKind";
            this.m_cbConfirmMsgKind.nMaxDefaultViewer = 0;
            this.m_cbConfirmMsgKind.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.ScrollAreaImage")));
            this.m_cbConfirmMsgKind.SearchEnabled = true;
            this.m_cbConfirmMsgKind.SelectedIndex = 0;
            this.m_cbConfirmMsgKind.Size = new System.Drawing.Size(140, 23);
            this.m_cbConfirmMsgKind.Style = 0;
            this.m_cbConfirmMsgKind.TabIndex = 12;
            this.m_cbConfirmMsgKind.TabStop = false;
            this.m_cbConfirmMsgKind.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.ThumbBottomImage")));
            this.m_cbConfirmMsgKind.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.ThumbBottomSpanImage")));
            this.m_cbConfirmMsgKind.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.ThumbMiddleImage")));
            this.m_cbConfirmMsgKind.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.ThumbTopImage")));
            this.m_cbConfirmMsgKind.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbConfirmMsgKind.ThumbTopSpanImage")));
            // 
            // m_txtConfirmMsg
            // 
            this.m_txtConfirmMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtConfirmMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.m_txtConfirmMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtConfirmMsg.Location = new System.Drawing.Point(412, 214);
            this.m_txtConfirmMsg.MaxLength = 255;
            this.m_txtConfirmMsg.Multiline = true;
            this.m_txtConfirmMsg.Name = "m_txtConfirmMsg";
            this.m_txtConfirmMsg.Size = new System.Drawing.Size(457, 138);
            this.m_txtConfirmMsg.TabIndex = 46;
            this.m_txtConfirmMsg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtConfirmMsg_KeyPress);
            // 
            // m_lbConfimMessage
            // 
            this.m_lbConfimMessage.AutoSize = true;
            this.m_lbConfimMessage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbConfimMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.m_lbConfimMessage.Location = new System.Drawing.Point(415, 197);
            this.m_lbConfimMessage.Name = "m_lbConfimMessage";
            this.m_lbConfimMessage.Size = new System.Drawing.Size(98, 14);
            this.m_lbConfimMessage.TabIndex = 6;
            this.m_lbConfimMessage.Text = "Confirm Message";
            // 
            // m_lbConfirm
            // 
            this.m_lbConfirm.AutoSize = true;
            this.m_lbConfirm.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.m_lbConfirm.Location = new System.Drawing.Point(415, 176);
            this.m_lbConfirm.Name = "m_lbConfirm";
            this.m_lbConfirm.Size = new System.Drawing.Size(56, 14);
            this.m_lbConfirm.TabIndex = 5;
            this.m_lbConfirm.Text = "Confirm :";
            // 
            // m_lbStatus
            // 
            this.m_lbStatus.AutoSize = true;
            this.m_lbStatus.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.m_lbStatus.Location = new System.Drawing.Point(415, 153);
            this.m_lbStatus.Name = "m_lbStatus";
            this.m_lbStatus.Size = new System.Drawing.Size(104, 14);
            this.m_lbStatus.TabIndex = 4;
            this.m_lbStatus.Text = "_STATUS_TYPE_";
            // 
            // m_lbStatusText
            // 
            this.m_lbStatusText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.m_lbStatusText.AutoEllipsis = true;
            this.m_lbStatusText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbStatusText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(143)))), ((int)(((byte)(143)))));
            this.m_lbStatusText.Location = new System.Drawing.Point(473, 153);
            this.m_lbStatusText.Name = "m_lbStatusText";
            this.m_lbStatusText.Size = new System.Drawing.Size(263, 14);
            this.m_lbStatusText.TabIndex = 4;
            this.m_lbStatusText.Text = "_STATUS_TEXT_";
            // 
            // m_lbTime
            // 
            this.m_lbTime.AutoSize = true;
            this.m_lbTime.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.m_lbTime.Location = new System.Drawing.Point(415, 132);
            this.m_lbTime.Name = "m_lbTime";
            this.m_lbTime.Size = new System.Drawing.Size(42, 14);
            this.m_lbTime.TabIndex = 3;
            this.m_lbTime.Text = "Time :";
            // 
            // m_lbTimeText
            // 
            this.m_lbTimeText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.m_lbTimeText.AutoEllipsis = true;
            this.m_lbTimeText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbTimeText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(143)))), ((int)(((byte)(143)))));
            this.m_lbTimeText.Location = new System.Drawing.Point(505, 132);
            this.m_lbTimeText.Name = "m_lbTimeText";
            this.m_lbTimeText.Size = new System.Drawing.Size(231, 14);
            this.m_lbTimeText.TabIndex = 3;
            this.m_lbTimeText.Text = "_TIME_VALUE_";
            // 
            // m_lbUserName
            // 
            this.m_lbUserName.AutoSize = true;
            this.m_lbUserName.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.m_lbUserName.Location = new System.Drawing.Point(415, 88);
            this.m_lbUserName.Name = "m_lbUserName";
            this.m_lbUserName.Size = new System.Drawing.Size(39, 14);
            this.m_lbUserName.TabIndex = 1;
            this.m_lbUserName.Text = "User :";
            // 
            // m_lbUserNameText
            // 
            this.m_lbUserNameText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.m_lbUserNameText.AutoEllipsis = true;
            this.m_lbUserNameText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbUserNameText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(143)))), ((int)(((byte)(143)))));
            this.m_lbUserNameText.Location = new System.Drawing.Point(COUNT_LOG_BACKUP, 88);
            this.m_lbUserNameText.Name = "m_lbUserNameText";
            this.m_lbUserNameText.Size = new System.Drawing.Size(236, 14);
            this.m_lbUserNameText.TabIndex = 1;
            this.m_lbUserNameText.Text = "_USER_VALUE_";
            // 
            // m_lbDeviceInfo
            // 
            this.m_lbDeviceInfo.AutoSize = true;
            this.m_lbDeviceInfo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbDeviceInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.m_lbDeviceInfo.Location = new System.Drawing.Point(415, 70);
            this.m_lbDeviceInfo.Name = "m_lbDeviceInfo";
            this.m_lbDeviceInfo.Size = new System.Drawing.Size(51, 14);
            this.m_lbDeviceInfo.TabIndex = 0;
            this.m_lbDeviceInfo.Text = "Device :";
            // 
            // m_lbDeviceInfoText
            // 
            this.m_lbDeviceInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.m_lbDeviceInfoText.AutoEllipsis = true;
            this.m_lbDeviceInfoText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbDeviceInfoText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.m_lbDeviceInfoText.Location = new System.Drawing.Point(480, 70);
            this.m_lbDeviceInfoText.Name = "m_lbDeviceInfoText";
            this.m_lbDeviceInfoText.Size = new System.Drawing.Size(326, 14);
            this.m_lbDeviceInfoText.TabIndex = 0;
            this.m_lbDeviceInfoText.Text = "_DEVICE_VALUE_";
            // 
            // m_lbEvtType
            // 
            this.m_lbEvtType.AutoSize = true;
            this.m_lbEvtType.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbEvtType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.m_lbEvtType.Location = new System.Drawing.Point(415, 110);
            this.m_lbEvtType.Name = "m_lbEvtType";
            this.m_lbEvtType.Size = new System.Drawing.Size(79, 14);
            this.m_lbEvtType.TabIndex = 2;
            this.m_lbEvtType.Text = "이벤트 종류 :";
            // 
            // m_lbEvtTypeText
            // 
            this.m_lbEvtTypeText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.m_lbEvtTypeText.AutoEllipsis = true;
            this.m_lbEvtTypeText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lbEvtTypeText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(143)))), ((int)(((byte)(143)))));
            this.m_lbEvtTypeText.Location = new System.Drawing.Point(COUNT_LOG_BACKUP, 110);
            this.m_lbEvtTypeText.Name = "m_lbEvtTypeText";
            this.m_lbEvtTypeText.Size = new System.Drawing.Size(236, 14);
            this.m_lbEvtTypeText.TabIndex = 2;
            this.m_lbEvtTypeText.Text = "_EVENT_VALUE_";
            // 
            // m_RealTimeEvtScrollTree
            // 
            this.m_RealTimeEvtScrollTree.BackColor = System.Drawing.SystemColors.ControlDark;
            this.m_RealTimeEvtScrollTree.bUseHscroll = true;
            this.m_RealTimeEvtScrollTree.CheckedBoxNode = CommonCustomControlLib.CustomTreeView.NODETYPE.ROOT;
            this.m_RealTimeEvtScrollTree.Location = new System.Drawing.Point(3, 3);
            this.m_RealTimeEvtScrollTree.Name = "m_RealTimeEvtScrollTree";
            this.m_RealTimeEvtScrollTree.RadioBtnNode = CommonCustomControlLib.CustomTreeView.NODETYPE.ROOT;
            this.m_RealTimeEvtScrollTree.SetStyle = 0;
            this.m_RealTimeEvtScrollTree.Size = new System.Drawing.Size(199, 122);
            this.m_RealTimeEvtScrollTree.TabIndex = 13;
            this.m_RealTimeEvtScrollTree.UseUnCheck = false;
            this.m_RealTimeEvtScrollTree.Visible = false;
            // 
            // m_EventSearchListView
            // 
            this.m_EventSearchListView.AbleSelectEmptyCell = false;
            this.m_EventSearchListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.m_EventSearchListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_EventSearchListView.DateFormatType = CommonLib.DATE_FORMAT_TYPE.DATE_FORMAT_YYYYMMDD_DOT;
            this.m_EventSearchListView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_EventSearchListView.FontSize = 8F;
            this.m_EventSearchListView.IsAbleChoiceSelect = false;
            this.m_EventSearchListView.IsAbleSelect = true;
            this.m_EventSearchListView.Location = new System.Drawing.Point(264, 5);
            this.m_EventSearchListView.Name = "m_EventSearchListView";
            this.m_EventSearchListView.Size = new System.Drawing.Size(874, 262);
            this.m_EventSearchListView.TabIndex = 31;
            this.m_EventSearchListView.TimeFormatType = CommonLib.TIME_FORMAT_TYPE.TIME_FORMAT_AM_HHMMSS;
            // 
            // m_EvtSearchSideMenuPanel
            // 
            this.m_EvtSearchSideMenuPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_EvtSearchSideMenuPanel.Location = new System.Drawing.Point(3, 3);
            this.m_EvtSearchSideMenuPanel.Name = "m_EvtSearchSideMenuPanel";
            this.m_EvtSearchSideMenuPanel.Size = new System.Drawing.Size(257, 765);
            this.m_EvtSearchSideMenuPanel.TabIndex = 0;
            // 
            // EventViewMan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1152, 864);
            this.CloseButtonImageSet = ((System.Drawing.Image)(resources.GetObject("$this.CloseButtonImageSet")));
            this.Controls.Add(this.FormUpper);
            this.Icon = global::DllEventViewMan.Properties.Resource.dalbeRex;
            this.MaximizeButtonImageSet = ((System.Drawing.Image)(resources.GetObject("$this.MaximizeButtonImageSet")));
            this.MinimizeButtonImageSet = ((System.Drawing.Image)(resources.GetObject("$this.MinimizeButtonImageSet")));
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "EventViewMan";
            this.RestoreButtonImageSet = global::DllEventViewMan.Properties.Resource.window_max;
            this.SizeChangeMode = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DllEventViewMan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventViewMan_FormClosing);
            this.Controls.SetChildIndex(this.FormBody, 0);
            this.Controls.SetChildIndex(this.FormUpper, 0);
            this.Controls.SetChildIndex(this.FormHeader, 0);
            this.FormHeader.ResumeLayout(false);
            this.FormBody.ResumeLayout(false);
            this.FormBody.PerformLayout();
            this.FormUpper.ResumeLayout(false);
            this.m_LivePanel.ResumeLayout(false);
            this.m_LivePanel.PerformLayout();
            this.m_LiveSplitContainer.Panel1.ResumeLayout(false);
            this.m_LiveSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_LiveSplitContainer)).EndInit();
            this.m_LiveSplitContainer.ResumeLayout(false);
            this.m_EvtInfoBoxPanel.ResumeLayout(false);
            this.m_EvtInfoBoxPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picSeparteIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbLinkedCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbConfirmMsgKind)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
