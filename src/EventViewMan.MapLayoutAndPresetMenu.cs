/*
 * Lays out the event viewer's map mode and manages saved event-search presets.
 * InitControlGISLocation places lists, video, timeline, map host and event detail labels in a
 * fixed order, then calls SetMultiLanguageTextLocation to size value labels and
 * SetGoogleEventSeqPlayValue to place the map's counter and navigation buttons. LoadMap downloads
 * and extracts map data, then loads its control XML into the map control. A context menu on a
 * side-menu preset tree adds, edits, deletes and runs presets, with the save dialog handing its
 * conditions back through a callback into m_formEventPreset. Methods that touch controls re-invoke
 * themselves on the UI thread first.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using CommonCustomControlLib;
using CommonLib;
using CommonMessageForms;

namespace DllEventViewMan
{
	public partial class EventViewMan : DockingCustomForm
	{
		/// <summary>
		/// Each position here is computed from controls placed earlier in the method, so the order
		/// of steps matters: moving a line can make it read a stale location. The flow runs lists,
		/// event info panel, video screen, timeline, map host, playback row, detail labels, confirm
		/// box, then the linked camera selector.
		/// </summary>
		private void InitControlGISLocation()
		{
			// Off the UI thread the method re-runs itself synchronously through Invoke and
			// returns, so the layout below only runs on the thread that owns the controls.
			if(InvokeRequired)
			{
				Invoke(new DelegateSetText(InitControlGISLocation), new object[]  { });
				return;
			}
			
			SetGoogleUI();

			int eventviewWidth = 415;
			int margin = 7;

			// With eventviewWidth at 0, the username, status and event type captions below start
			// at the left edge of their parent.
			eventviewWidth = 0;
			{
				m_btnGISLeft.Visible = true;
				m_btnGISRight.Visible = true;
			}

			// The list views and split container shrink only once. m_bListsEnlarged guards this so
			// that calling the method again does not keep cutting 105/90 pixels off the same
			// controls.
			if(m_bListsEnlarged == true)
			{
				this.m_EventSearchListView.Height = this.m_EventSearchListView.Height - 105;
				this.m_LiveEventListView.Height = this.m_LiveEventListView.Height - 105;
				m_LiveSplitContainer.Height = m_LiveSplitContainer.Height - 90;
				m_bListsEnlarged = false;
			}

			// The page total label sits CATEGORYSEARCH_CNT pixels below the search list with its
			// number label directly to its right; the page buttons and page label share a row one
			// button height plus 39 pixels below the list.
			this.m_lbListPageTotal.Location = new Point(this.m_lbListPageTotal.Location.X, this.m_EventSearchListView.Location.Y + m_EventSearchListView.Height + CATEGORYSEARCH_CNT);
			this.m_lbListPageTotalNumber.Location = new Point(this.m_lbListPageTotal.Location.X + this.m_lbListPageTotal.Width, this.m_lbListPageTotal.Location.Y);
			this.m_btRightList.Location = new Point(this.m_lbListPageTotalNumber.Location.X + this.m_lbListPageTotalNumber.Width + 21 , this.m_EventSearchListView.Location.Y + m_EventSearchListView.Height + m_btRightList.Height + 39);
			this.m_btLeftList.Location = new Point(this.m_btLeftList.Location.X, this.m_EventSearchListView.Location.Y + m_EventSearchListView.Height + m_btRightList.Height + 39);
			this.m_lbListPage.Location = new Point(this.m_lbListPage.Location.X, this.m_EventSearchListView.Location.Y + m_EventSearchListView.Height + m_btRightList.Height + 39);
			// The event info panel follows the live split container with a 6-pixel gap, so it
			// moves up when the container shrinks above.
			this.m_EvtInfoBoxPanel.Location = new Point(this.m_LiveSplitContainer.Location.X, this.m_LiveSplitContainer.Location.Y + this.m_LiveSplitContainer.Height + 6);
			this.m_EvtInfoBoxPanel.Height = 440 - 1;
			
			// The video screen starts just under the linked camera combo box and is sent behind
			// the sibling controls it overlaps.
			this.m_xScreen.Location = new Point(this.m_xScreen.Location.X, this.m_cbLinkedCamera.Height + 2);
			this.m_xScreen.SendToBack();
			this.m_xScreen.Height = 250;
			
			// The timeline sits 1 pixel under the 250-pixel screen, and the map host sits 5 pixels
			// right of the screen.
			this.PlayerTimeLine.Location = new Point(this.m_xScreen.Location.X, this.m_xScreen.Location.Y + this.m_xScreen.Height + 1);
			this.GoogleMapelementHostCtrl.Location = new Point(this.m_xScreen.Location.X + this.m_xScreen.Width + 5, this.m_xScreen.Location.Y + 1);
			
			this.GoogleMapelementHostCtrl.Height = 300;
			// The map takes the panel width minus the screen width and 10 pixels: a 900-pixel
			// panel with a 400-pixel screen leaves a 490-pixel map.
			this.GoogleMapelementHostCtrl.Width  = this.m_EvtInfoBoxPanel.Width - this.m_xScreen.Width - 10;

            // The playback controls share a row 6 pixels below the timeline; the go-to picker and
            // its neighbours copy the sequence-play button's Y, so that button must be placed
            // first.
            this.m_btnZoomBackToBasic.Location = new Point(this.m_btnZoomBackToBasic.Location.X, this.PlayerTimeLine.Location.Y + this.PlayerTimeLine.Height +6);
			this.m_btnZoomIn.Location = new Point(this.m_btnZoomIn.Location.X, this.PlayerTimeLine.Location.Y + this.PlayerTimeLine.Height + 6);
			this.m_btnZoomOut.Location = new Point(this.m_btnZoomOut.Location.X, this.PlayerTimeLine.Location.Y + this.PlayerTimeLine.Height + 6);
			this.m_btnSeqPlayCtrl.Location = new Point(this.m_btnSeqPlayCtrl.Location.X, this.PlayerTimeLine.Location.Y + this.PlayerTimeLine.Height + 6);
			this.m_GotoTimePicker.Location = new Point(this.m_GotoTimePicker.Location.X, this.m_btnSeqPlayCtrl.Location.Y);
			this.m_lbGoto.Location = new Point(this.m_lbGoto.Location.X, this.m_GotoTimePicker.Location.Y);
			this.m_btnGoto.Location = new Point(this.m_btnGoto.Location.X, this.m_GotoTimePicker.Location.Y);
			this.m_picSeparteIndicator.Location = new Point(this.m_picSeparteIndicator.Location.X, this.m_GotoTimePicker.Location.Y);
			this.m_btnRepeatPlay.Location = new Point(this.m_btnRepeatPlay.Location.X, this.m_GotoTimePicker.Location.Y);
			m_cbConfirmMsgKind.Width = 90 ;
			m_lbUserNameText.Width = 60;
			m_lbStatusText.Width = 80;
			// Left detail column: username, status and event type stacked with 6-pixel gaps under
			// the sequence-play button, each value label margin pixels right of its caption except
			// the event type value, which is flush.
			m_lbUserName.Location = new Point(eventviewWidth, m_btnSeqPlayCtrl.Location.Y + m_btnSeqPlayCtrl.Height);
			m_lbUserNameText.Location = new Point(m_lbUserName.Location.X + m_lbUserName.Width + margin, m_lbUserName.Location.Y);
			m_lbStatus.Location = new Point(eventviewWidth, m_lbUserName.Location.Y + m_lbUserName.Height + 6);
			m_lbStatusText.Location = new Point(m_lbStatus.Location.X + m_lbStatus.Width + margin, m_lbStatus.Location.Y);
			m_lbEvtType.Location = new Point(eventviewWidth, m_lbStatus.Location.Y + m_lbStatus.Height + 6);
			m_lbEvtTypeText.Location = new Point(m_lbEvtType.Location.X + m_lbEvtType.Width, m_lbEvtType.Location.Y);
			m_lbDeviceInfo.BringToFront();
			m_lbDeviceInfoText.BringToFront();
			m_lbTime.BringToFront();
			m_lbTimeText.BringToFront();
			// The right column starts 43 pixels past the end of the username value, whose width
			// was fixed at 60 above: a caption at X 0 and 70 wide with margin 7 puts the value at
			// 77 and the baseline at 77 + 60 + 43 = 180.
			int baseline = m_lbUserNameText.Location.X + m_lbUserNameText.Width + 43;
			// Anchoring to top-left keeps these value labels at a fixed offset from the top-left
			// corner when the form resizes.
			m_lbDeviceInfoText.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
			m_lbTimeText.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
			m_lbEvtTypeText.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
			m_lbDeviceInfo.Location = new Point(baseline, m_lbUserName.Location.Y);
			m_lbDeviceInfoText.Location = new Point(m_lbDeviceInfo.Location.X + m_lbDeviceInfo.Width + 2, m_lbDeviceInfo.Location.Y);
			m_lbTime.Location = new Point(baseline, m_lbDeviceInfo.Location.Y + m_lbDeviceInfo.Height + 6);
			m_lbTimeText.Location = new Point(m_lbTime.Location.X + m_lbTime.Width + 2, m_lbTime.Location.Y);
			m_lbConfirm.Location = new Point(baseline, m_lbTime.Location.Y + m_lbTime.Height + 6);
			m_cbConfirmMsgKind.Location = new Point(m_lbConfirm.Location.X + m_lbConfirm.Width + margin, m_lbConfirm.Location.Y);
			
			// With false only the value label widths are set; their locations were placed just
			// above.
			SetMultiLanguageTextLocation(false);
			
			// The confirm caption, text box and buttons sit in the map's column starting on the
			// playback row; the confirm button is right-aligned to the text box and the history
			// button sits 2 pixels to its left.
			m_lbConfimMessage.Location = new Point(this.GoogleMapelementHostCtrl.Location.X, m_btnSeqPlayCtrl.Location.Y);
			m_txtConfirmMsg.Location = new Point(this.GoogleMapelementHostCtrl.Location.X, m_lbConfimMessage.Location.Y + m_lbConfimMessage.Height + 3);
			m_txtConfirmMsg.Height = 50;
			m_txtConfirmMsg.Width = this.GoogleMapelementHostCtrl.Width;
			m_btConfirm.Location = new Point(m_txtConfirmMsg.Location.X + m_txtConfirmMsg.Width - m_btConfirm.Width, m_txtConfirmMsg.Location.Y + m_txtConfirmMsg.Height + 2);
			m_btnHistory.Location = new Point(m_btConfirm.Location.X - m_btnHistory.Width - 2, m_btConfirm.Location.Y);

			// The linked camera selector is right-aligned to the video screen at the top, with its
			// label just to its left.
			this.m_cbLinkedCamera.Location = new Point(this.m_xScreen.Location.X + this.m_xScreen.Width - this.m_cbLinkedCamera.Width, 0);
			m_lbLinkedCam.Location = new Point(this.m_cbLinkedCamera.Location.X - m_lbLinkedCam.Width, 4);
			m_lbLinkedCam.Visible = true;

			// When licensed, empty strings make the counter read "/" and place the map navigation
			// buttons against the map host positioned above.
			SetGoogleEventSeqPlayValue("", "");

			if(File.Exists(@"C:\Users\testuser\Desktop\testGoogleMap.xml"))
			{
				m_winGoogleControl.Load(@"C:\Users\testuser\Desktop\testGoogleMap.xml"); 			
			}

			// The refresh button shares the camera selector's top row at the map's left edge; the
			// event location label is then placed right before the left navigation button set by
			// SetGoogleEventSeqPlayValue.
			m_btnGoogleReFresh.Location = new Point(GoogleMapelementHostCtrl.Location.X, m_cbLinkedCamera.Location.Y);
			m_lblEventLocation.Visible = true;
			m_lblGoogleSearch.Visible = true;
			m_lblEventLocation.Location = new Point(this.m_btnGISLeft.Location.X - m_lblEventLocation.Width, m_lblEventLocation.Location.Y);

			m_winGoogleControl.OnMoveEvent(Location);
				BringToFront();
		}
		/// <summary>
		/// Sets value label widths from their captions' current positions and widths; with bUpdate
		/// true it also re-places each value label beside its caption.
		/// </summary>
		private void SetMultiLanguageTextLocation(bool bUpdate)
		{
			int MARGIN = 7;
			int adjust = 240;
			// adjust starts at 240 and shifts by the horizontal offset between the go-to picker
			// and the device caption, plus 1: picker at 300 and caption at 180 give 240 + 121 =
			// 361, so a 60-pixel caption leaves a 301-pixel value label; equal X keeps 240.
			if(this.m_GotoTimePicker.Location.X < m_lbDeviceInfo.Location.X)
				adjust = adjust - (m_lbDeviceInfo.Location.X - this.m_GotoTimePicker.Location.X + 1);
			else if(this.m_GotoTimePicker.Location.X > m_lbDeviceInfo.Location.X)
				adjust = adjust + (this.m_GotoTimePicker.Location.X - m_lbDeviceInfo.Location.X + 1);
			m_lbDeviceInfoText.Width = adjust - m_lbDeviceInfo.Width;
			// adjust is reset to 240 so the time label uses the same calculation against its own
			// caption.
			adjust = 240;
			if (this.m_GotoTimePicker.Location.X < m_lbTime.Location.X)
				adjust = adjust - (m_lbTime.Location.X - this.m_GotoTimePicker.Location.X + 1);
			else if (this.m_GotoTimePicker.Location.X > m_lbTime.Location.X)
				adjust = adjust + (this.m_GotoTimePicker.Location.X - m_lbTime.Location.X + 1);
			m_lbTimeText.Width = adjust - m_lbTime.Width;
			// The event type value fills the space between its caption and the confirm caption,
			// less 2 pixels.
			int gap = m_lbConfirm.Location.X - m_lbEvtType.Location.X - 2;
			m_lbEvtTypeText.Width = gap - m_lbEvtType.Width;
			// When updating, the device, time and status values and the confirm kind combo follow
			// their captions by MARGIN, while the event type value stays flush.
			if(bUpdate == true)
			{
				this.m_lbDeviceInfoText.Location = new Point(m_lbDeviceInfo.Location.X + m_lbDeviceInfo.Width + MARGIN, m_lbDeviceInfo.Location.Y);
				this.m_lbTimeText.Location = new Point(m_lbTime.Location.X + m_lbTime.Width + MARGIN, m_lbTime.Location.Y);
				this.m_lbEvtTypeText.Location = new Point(m_lbEvtType.Location.X + m_lbEvtType.Width, m_lbEvtType.Location.Y);
				m_lbStatusText.Location = new Point(m_lbStatus.Location.X + m_lbStatus.Width + MARGIN, m_lbStatus.Location.Y);
				m_cbConfirmMsgKind.Location = new Point(m_lbConfirm.Location.X + m_lbConfirm.Width + MARGIN, m_lbConfirm.Location.Y);
				m_lblEventLocation.Location = new Point(this.m_btnGISLeft.Location.X - m_lblEventLocation.Width, m_lblEventLocation.Location.Y);
			}

		}
		/// <summary>
		/// Each missing file ends the chain without a message: no archive means nothing is
		/// extracted, and no control XML means the map keeps its current content.
		/// </summary>
		private void LoadMap(Guid uid)
		{
			if (InvokeRequired) 
			{
				Dele_UID dele=new Dele_UID(LoadMap); 
				this.Invoke(dele, new object[] { uid });
				return;
			}
			// The local directory is cleared first, so a stale archive from an earlier download
			// cannot be extracted if this request produces none.
			m_FileManage.ClearDirectory();

			RequestObj reqStreamInfo = m_FileManage.Get_ReqFileDownload(DllGoogleMapViewerMan.Common.GMapApplicationType.GOOGLE_MAP);
			Request(ref reqStreamInfo);
			// The downloaded archive is looked for under the map path with the name held in
			// m_FileManage.m_strGoogleCapFileName.
			string strTmp = DllGoogleMapViewerMan.Common.GMapConstSet.GMapGoogleMapPath + m_FileManage.m_strGoogleCapFileName;
			if(File.Exists(strTmp) == true)
			{
				m_FileManage.ExtractFiles(strTmp, DllGoogleMapViewerMan.Common.GMapConstSet.GMapDataPath);
				if(File.Exists(DllGoogleMapViewerMan.Common.GMapConstSet.GMapDataPath + m_FileManage.m_strGMapControlXml) == true)
				{
					m_winGoogleControl.Load(DllGoogleMapViewerMan.Common.GMapConstSet.GMapDataPath + m_FileManage.m_strGMapControlXml); 
				}
			}
		}
		/// <summary>
		/// Shows the map's position counter as current/total and lays out the map's navigation row
		/// right-to-left from the map host's right edge.
		/// </summary>
		private void SetGoogleEventSeqPlayValue(String strTotal, String strCurrentRowIndex)
		{
			if (InvokeRequired)
			{
				Dele_GoogleSeqPlayValue dele = new Dele_GoogleSeqPlayValue(SetGoogleEventSeqPlayValue);
				this.Invoke(dele, new object[] { strTotal, strCurrentRowIndex});
				return;
			}

			// Nothing changes when unlicensed or when the map host does not exist.
			if(m_bGoogleLicensed == false || GoogleMapelementHostCtrl == null)
				return;
			
			m_lblGoogleSearch.Text = "";
			int nIndex = 0;
			// A numeric index is read as zero-based and shown one higher: "4" with total "10"
			// displays "5/10"; a non-numeric index is shown as given.
			if(int.TryParse(strCurrentRowIndex, out nIndex) == true)
			{
				nIndex++;
				strCurrentRowIndex = nIndex.ToString();
			}
			m_lblGoogleSearch.Text = strCurrentRowIndex + "/" + strTotal;

			{
				// The right button is flush with the map's right edge, the counter 1 pixel left of
				// it, the left button 2 pixels further; the location label is placed last because
				// it depends on the left button.
				m_btnGISRight.Location = new Point(GoogleMapelementHostCtrl.Location.X + GoogleMapelementHostCtrl.Width - m_btnGISRight.Width, 0);
				m_lblGoogleSearch.Location = new Point(m_btnGISRight.Location.X - m_lblGoogleSearch.Width - 1, 6);
				m_btnGISLeft.Location = new Point(m_lblGoogleSearch.Location.X - m_btnGISLeft.Width - 2, 0);
			}
			m_lblEventLocation.Location = new Point(this.m_btnGISLeft.Location.X - m_lblEventLocation.Width - 1, 6);
		}
		internal bool IsFederationConfigured()
		{
			// False when no data center object exists.
			return (m_DataCenter != null && m_DataCenter.IsFederated());
		}
		public XmlDocument ReportXmlDocument
		{
			get { return ReportXml; }
		}

		/// <summary>
		/// Load errors are written to the trace output and not rethrown.
		/// </summary>
		public void SetXmlDocument(String XmlData)
		{
			try
			{
				ReportXml.LoadXml(XmlData);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(String.Format(" [Event Viewer Error Loading XML Data] : {0}", ex.Message));
			}
		}

        #region Event Preset

        /// <summary>
        /// Builds the preset context menu with save, modify and delete items, creates the preset
        /// tree using that menu, adds it as a hidden side-menu pane, then applies the federation
        /// setting to both list views.
        /// </summary>
        private void SIProjectUIInit()
		{
			string _callEventPresetAdd = m_CommonLanguage.GetText("IDS_CMS_SAVE_PRESET");
			m_ContextMenuEventPreset.Items.Add(_callEventPresetAdd, null, EventPresetAdd);

			string _callEventPresetModify = m_CommonLanguage.GetText("IDS_CMS_EVENT_PRSET_MODIFY");
			m_ContextMenuEventPreset.Items.Add(_callEventPresetModify, null, EventPresetModify);

			string _callEventPresetDelete = m_CommonLanguage.GetText("IDS_CMS_DELETE_PRESET");
			m_ContextMenuEventPreset.Items.Add(_callEventPresetDelete, null, EventPresetDelete);

			m_EventPresetTree = new CustomScrollTree();
			this.m_EventPresetTree.BackColor = System.Drawing.SystemColors.ControlDark;
			this.m_EventPresetTree.Location = new System.Drawing.Point(0, 0);
			this.m_EventPresetTree.Name = "m_EventPresetTree";
			this.m_EventPresetTree.Size = new System.Drawing.Size(280, 219);
			this.m_EventPresetTree.TabIndex = 0;

			// Left clicks on nodes run presets, and right clicks select the node the menu items
			// act on.
			m_EventPresetTree.treeView.ContextMenuStrip = m_ContextMenuEventPreset;
			m_EventPresetTree.treeView.NodeMouseClick += EventPresettreeView_NodeMouseClick;
			m_LiveSideMenu.ctrlGroupPaneBarEx.AddPane(m_EventPresetTree, "EventPreset");
			m_LiveSideMenu.ctrlGroupPaneBarEx.groupPane[m_LiveSideMenu.EVENT_EVENTPRESET_TREE_INDEX].Text = m_CommonLanguage.GetText("IDS_CMS_EVNET_PRESET");
			m_LiveSideMenu.ctrlGroupPaneBarEx.groupPane[m_LiveSideMenu.EVENT_EVENTPRESET_TREE_INDEX].Priority = 0;
			m_LiveSideMenu.ctrlGroupPaneBarEx.groupPane[m_LiveSideMenu.EVENT_EVENTPRESET_TREE_INDEX].Visible = false;
			m_LiveSideMenu.ctrlGroupPaneBarEx.groupPane[m_LiveSideMenu.EVENT_EVENTPRESET_TREE_INDEX].MinimumExpandedHeight = 200;

			SetFederationConfiguration();
        }

		/// <summary>
		/// Both list views get the same federated flag; with no data center they are left
		/// unchanged.
		/// </summary>
		private void SetFederationConfiguration()
		{
			if (m_DataCenter != null)
			{
				bool bFederated = m_DataCenter.IsFederated();
				m_LiveEventListView.SetFederationConfiguration(bFederated);
                m_EventSearchListView.SetFederationConfiguration(bFederated);
			}
        }

		/// <summary>
		/// EventPresetAdd and EventPresetModify read the entered conditions from m_formEventPreset
		/// after the dialog returns OK.
		/// </summary>
		private void GetValueFromSaveForm(FormEventPresetCondi value)
		{
			m_formEventPreset = value;
		}

		/// <summary>
		/// Any previous save form is closed and disposed first, so each add or modify opens a new
		/// dialog with the callback registered.
		/// </summary>
		private void CreateFrmSave()
		{
			if (m_frmSave != null)
			{
				m_frmSave.Close();
				m_frmSave.Dispose();
				m_frmSave = null;
			}
			m_frmSave = new EventSearchPresetSaveForm();
			m_frmSave.RegCallBackFunc(new EventSearchPresetSaveForm.Dele_Callback(GetValueFromSaveForm));
		}

		/// <summary>
		/// Opens the save form in mode 0, copies the entered range into the search panel, then
		/// saves it under the next preset index and adds a tree node only when the save succeeds.
		/// </summary>
		private void EventPresetAdd(object sender, EventArgs e)
		{
			CreateFrmSave();
			m_frmSave.SetType(0);
			DialogResult result = m_frmSave.ShowDialog();
			if (result == DialogResult.OK)
			{
				// Day values are offsets from today: m_nEndDay of -1 sets the end calendar to
				// yesterday, while hour, minute and second come from m_dtEndDate.
				m_LiveSideMenu.EvtSearchPanel.SetEndTimeCalendar(System.DateTime.Now.AddDays(m_formEventPreset.m_nEndDay).Year,
						System.DateTime.Now.AddDays(m_formEventPreset.m_nEndDay).Month,
						System.DateTime.Now.AddDays(m_formEventPreset.m_nEndDay).Day);
				m_LiveSideMenu.EvtSearchPanel.SetEndTimeDateTime(m_formEventPreset.m_dtEndDate.Hour,
						m_formEventPreset.m_dtEndDate.Minute,
						m_formEventPreset.m_dtEndDate.Second);

				m_LiveSideMenu.EvtSearchPanel.SetStartTimeCalendar(System.DateTime.Now.AddDays(m_formEventPreset.m_nStartDay).Year,
						System.DateTime.Now.AddDays(m_formEventPreset.m_nStartDay).Month,
						System.DateTime.Now.AddDays(m_formEventPreset.m_nStartDay).Day);
				m_LiveSideMenu.EvtSearchPanel.SetStartTimeDateTime(m_formEventPreset.m_dtStartDate.Hour,
						m_formEventPreset.m_dtStartDate.Minute,
						m_formEventPreset.m_dtStartDate.Second);

                // The new preset takes the next index; the counter is incremented before the save
                // call.
                m_nEventPresetIndex++;
				bool _return = EvtSearchPanel_savePreset(m_nEventPresetIndex, true);
				if (_return)
				{
					InsertDummyTreeNode(ref m_EventPresetTree, m_formEventPreset.m_StrName, m_nEventPresetIndex.ToString());
				}
			}
		}
		/// <summary>
		/// Loads the selected preset, fills the save form in mode 1 with it, and on OK writes the
		/// edited range to the search panel and saves under the same index, renaming the node on
		/// success.
		/// </summary>
		private void EventPresetModify(object sender, EventArgs e)
		{
			if (m_EventPresetTree.treeView.SelectedNode == null)
				return;
			string _id = ((CustomTreeView.NodeInfo)m_EventPresetTree.treeView.SelectedNode.Tag).UID;
			int index = Int32.Parse(_id);
			// Indexes -1 and 0 open no dialog.
			if (index == -1)
				return;
			if (index == 0)
				return;
			CreateFrmSave();
			m_frmSave.SetType(1);

			FormEventPresetCondi _loadPreset = new FormEventPresetCondi();

			// After loading, m_XmlLogQueryItem must carry the requested index; otherwise the edit
			// stops before the dialog opens.
			EvtSearchPanel_loadPreset(index, false);
			if(m_XmlLogQueryItem.Index != index)
				return;

			_loadPreset.m_StrName = m_XmlLogQueryItem.strName;
			_loadPreset.m_nStartDay = m_XmlLogQueryItem.LogQueryXml.StartDay;
			_loadPreset.m_nEndDay = m_XmlLogQueryItem.LogQueryXml.EndDay;
			// Only the time of day is kept from the stored start and end; the date part is today,
			// and the day offsets travel separately.
			_loadPreset.m_dtStartDate = new DateTime(System.DateTime.Now.Year,
													System.DateTime.Now.Month,
													System.DateTime.Now.Day,
													m_XmlLogQueryItem.LogQueryXml.TIME_START.Hour,
													m_XmlLogQueryItem.LogQueryXml.TIME_START.Minute,
													m_XmlLogQueryItem.LogQueryXml.TIME_START.Second);
			_loadPreset.m_dtEndDate = new DateTime(System.DateTime.Now.Year,
													System.DateTime.Now.Month,
													System.DateTime.Now.Day,
													m_XmlLogQueryItem.LogQueryXml.TIME_END.Hour,
													m_XmlLogQueryItem.LogQueryXml.TIME_END.Minute,
													m_XmlLogQueryItem.LogQueryXml.TIME_END.Second);
			m_frmSave.SetValues(_loadPreset);

			DialogResult result = m_frmSave.ShowDialog();
			if (result == DialogResult.OK)
			{
				m_LiveSideMenu.EvtSearchPanel.SetEndTimeCalendar(System.DateTime.Now.AddDays(m_formEventPreset.m_nEndDay).Year,
						System.DateTime.Now.AddDays(m_formEventPreset.m_nEndDay).Month,
						System.DateTime.Now.AddDays(m_formEventPreset.m_nEndDay).Day);
				m_LiveSideMenu.EvtSearchPanel.SetEndTimeDateTime(m_formEventPreset.m_dtEndDate.Hour,
						m_formEventPreset.m_dtEndDate.Minute,
						m_formEventPreset.m_dtEndDate.Second);

				m_LiveSideMenu.EvtSearchPanel.SetStartTimeCalendar(System.DateTime.Now.AddDays(m_formEventPreset.m_nStartDay).Year,
						System.DateTime.Now.AddDays(m_formEventPreset.m_nStartDay).Month,
						System.DateTime.Now.AddDays(m_formEventPreset.m_nStartDay).Day);
				m_LiveSideMenu.EvtSearchPanel.SetStartTimeDateTime(m_formEventPreset.m_dtStartDate.Hour,
						m_formEventPreset.m_dtStartDate.Minute,
						m_formEventPreset.m_dtStartDate.Second);
			}
			else
			{
				// Cancelling leaves the saved preset and the tree node unchanged.
				return;
            }

            bool _return = EvtSearchPanel_savePreset(index, true);
			if (_return)
			{
				m_EventPresetTree.treeView.SelectedNode.Text = m_formEventPreset.m_StrName;
			}
		}

		private void EventPresetDelete(object sender, EventArgs e)
		{
			if (m_EventPresetTree.treeView.SelectedNode == null)
				return;
			// The confirmation box is shown on the screen holding this form.
			Screen caller_screen = Screen.FromControl(this);

			DialogResult qResult = new TwoBtnForm(" ", MSG_IMAGE_TYPE.MSG_IMAGE_QUESTION, MSG_FORM_TYPE.MSG_FORM_YN, caller_screen) { MessageText = m_CommonLanguage.GetText("IDS_CMS_MSG_CONFIRM_DELETE") }.ShowDialog();

			switch (qResult)
			{
				// OK and Yes both confirm; any other result leaves the preset and tree unchanged.
				case DialogResult.OK:
				case DialogResult.Yes:
					{
						string _id = ((CustomTreeView.NodeInfo)m_EventPresetTree.treeView.SelectedNode.Tag).UID;
						int index = Int32.Parse(_id);

						EvtSearchPanel_DeletePreset(index);
						int _index = m_EventPresetTree.treeView.SelectedNode.Index;
						// The node is removed from the tree's top-level nodes by its position
						// there.
						m_EventPresetTree.treeView.Nodes.RemoveAt(_index);
						break;
					}
			}
		}
		private void EventPresettreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A left click loads the clicked node's preset into the search panel and runs the
				// search at once.
				string _id = ((CustomTreeView.NodeInfo)e.Node.Tag).UID;
				int index = Int32.Parse(_id);
				EvtSearchPanel_loadPreset(index, true);
				EventSearch_Click(null, null);
			}
			else if (e.Button == MouseButtons.Right)
			{
				// The context menu's Modify and Delete act on the node that was right-clicked.
				m_EventPresetTree.treeView.SelectedNode = e.Node;
			}
		}
		#region PresetSaveToXml
		/// <summary>
		/// Reads ConsoleLogQueryPreset.xml under the database path, copies every entry whose Index
		/// differs into a new array one element shorter, and rewrites the file; a missing file, an
		/// empty entry list or an index not present leaves the file as it is.
		/// </summary>
		private void EvtSearchPanel_DeletePreset(int index)
		{
			string PATH = CommonLib.CommUtil.GetDBPath();
			PATH += "\\ConsoleLogQueryPreset.xml";
			XmlDocument _logSearchFilters = new XmlDocument();
			LogQueryXmlDoc _result = null;
			string strXml = "";
			if (File.Exists(PATH))
			{
				_logSearchFilters.Load(PATH);
				strXml = _logSearchFilters.InnerXml;
				_result = XmlLib.XMLSerializeManager.DeserializeObject<LogQueryXmlDoc>(strXml);
			}
			if (_result == null)
				return;
			if (_result.LogQueryXmlItem == null)
				return;
			LogQueryXmlDoc _resultTemp = new LogQueryXmlDoc();
			if (_resultTemp.LogQueryXmlItem == null)
				_resultTemp.LogQueryXmlItem = new LogQueryXmlItem[_result.LogQueryXmlItem.Length - 1];
			bool _find = false;
			for (int i = 0; i < _result.LogQueryXmlItem.Length; i++)
			{

				if (_result.LogQueryXmlItem[i].Index == index)
					_find = true;
			}
			if (_find == false)
				return;

			int _cntTemp = 0;
			// Entries keep their order: indexes 1, 2, 3 with index 2 deleted give a two-element
			// array holding 1 and 3.
			for (int i = 0; i < _result.LogQueryXmlItem.Length; i++)
			{
				if (_result.LogQueryXmlItem[i].Index != index)
				{
					_resultTemp.LogQueryXmlItem[_cntTemp] = _result.LogQueryXmlItem[i];
					_cntTemp++;
				}
			}

			// The serialized bytes are decoded as UTF-8 text, and the old file is deleted and
			// recreated with that text.
			byte[] serializedBuffer = XmlLib.XMLSerializeManager.SerializeObject<LogQueryXmlDoc>(_resultTemp);
			strXml = Encoding.UTF8.GetString(serializedBuffer);

			File.Delete(PATH);
			FileStream fc = new FileStream(PATH, FileMode.Create, FileAccess.Write);
			StreamWriter sw = new StreamWriter(fc);
			sw.Write(strXml);
			sw.Close();
			fc.Close();
			sw.Dispose();
			fc.Dispose();
		}
		#endregion
		#endregion
	}
}
