/*
 * Exports the current event query to a CSV file in batches, and handles the window-state,
 * context-menu, list-selection, tree-check and sequential-playback events of the event viewer. An
 * export starts when the backup dialog calls EventLogBackup with command 0, and StartLogBackup
 * sends the first batch request on a worker thread. Res_LogQuery takes each answer, writes its
 * rows and asks for the next batch until every page is written. m_nCurrentCount, guarded by
 * currentCountLocker, counts written batches and is shared by the cancel path and the answer
 * handler, with -1 marking a cancel. Sequential playback walks the selected search rows forward or
 * backward through PlaySequential, and FinishSeqPlay returns the UI to its idle state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonMenuControlLib;
using CommonModuleLib;
using DllEventViewMan.Properties;
using DllGoogleMapViewerMan;
using ReportLib;
using XScreenCtrl;

namespace DllEventViewMan {
	public partial class EventViewMan : CommonCustomControlLib.DockingCustomForm {
		/// <summary>
		/// Creates the backup dialog once and reuses it, registering EventLogBackup as its callback
		/// only on first use. Each time, -2.0 is passed to SetBackupProcess, and the dialog is
		/// shown only when SetLogQuery accepts the query built from the current search settings.
		/// </summary>
		private void m_btnSelectBackupLocation_Click(object sender, EventArgs e) {
			if (this.m_frmEventLogBackup == null) {
				this.m_frmEventLogBackup = new EventLogBackup();
				this.m_frmEventLogBackup.RegisterCallbackFunc(new EventViewMan.Dele_EventlogBackup(this.EventLogBackup));
			}
			this.m_frmEventLogBackup.StartPosition = FormStartPosition.CenterParent;
			this.m_frmEventLogBackup.SetBackupProcess(-2.0);

			if (this.m_frmEventLogBackup.SetLogQuery(this.MakeLogQuery(false))) {
				this.m_frmEventLogBackup.ShowDialog(this);
			}
		}

		/// <summary>
		/// Runs on the worker thread started by EventLogBackup and sends the first batch request.
		/// The query carries the full path, the file name after the last backslash ("dir\a.csv"
		/// gives "a.csv"; with no backslash LastIndexOf is -1, so the whole string is used) and a
		/// batch size of COUNT_LOG_BACKUP. The start index stays as MakeLogQuery set it.
		/// </summary>
		private void StartLogBackup(object objFilePath) {
			string FilePath = objFilePath.ToString();
			RequestObj requestObj = new RequestObj(REQ_TYPE.REQ_GET_EVENT);
			LogQuery logQuery = this.MakeLogQuery(false);
			logQuery.m_bLogBackup = false;
			logQuery.m_strLogBackupFileName = FilePath.Substring(FilePath.LastIndexOf("\\") + 1);
			logQuery.m_strLogBackupFilePath = FilePath;
			logQuery.m_nResCount = COUNT_LOG_BACKUP;
			requestObj.m_lstData.Add(logQuery);
			base.Request(ref requestObj);
		}

		/// <summary>
		/// Callback from the backup dialog. Command 0 disables m_DisabledDataListView, which
		/// SetData fills with each batch, and starts an export to FilePath on a new thread. Command
		/// 1 cancels a running export. Any other value does nothing.
		/// </summary>
		private void EventLogBackup(int cmd, string FilePath) {
			if (cmd == 0) {
				this.m_DisabledDataListView.Enabled = false;
				Thread thread = new Thread(new ParameterizedThreadStart(this.StartLogBackup));
				thread.Start(FilePath);
				return;
			}
			if (cmd == 1) {
				try
				{
					try
					{
						object lockObj = null;
						bool lockTaken = false;
						try
						{
							Monitor.Enter(lockObj = this.currentCountLocker, ref lockTaken);
							// -1 tells Res_LogQuery to drop the next batch answer and stop
							// requesting batches, also when no batch has opened the writer yet.
							this.m_nCurrentCount = -1;
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit(lockObj);
							}
						}
						if (this.m_csvWriter != null)
						{
							this.m_csvWriter.Flush();
							this.m_csvWriter.Close();
							this.m_csvWriter.Dispose();
							this.m_csvWriter = null;
						}
					}
					catch 
					{
						// A writer that fails to flush or close is dropped, so the next export
						// opens a new file.
						this.m_csvWriter = null;
					}	
				}
				finally
				{
					// Runs whether or not closing succeeded, so after a cancel the dialog always
					// gets -3.0 and leaves its started state.
					this.m_frmEventLogBackup.SetBackupProcess(-3.0);
					this.m_frmEventLogBackup.m_bBackupStart = false;
				}
			}
		}

		/// <summary>
		/// Handles one batch answer of an export. The cancel mark is read and cleared under the
		/// lock first, so a cancelled export ignores one answer and the counter returns to 0 for
		/// the next export. Otherwise an empty result reports -1.0. The first batch opens the file
		/// and writes the header. Each batch is written through SetData, and the next batch is
		/// requested until the page count is reached.
		/// </summary>
		private void Res_LogQuery(RequestObj ResObj) {
			bool lockTaken = false;
			bool bCanceled = false;
			try {
				Monitor.Enter(this.currentCountLocker, ref lockTaken);
				if (this.m_nCurrentCount == -1) {
					bCanceled = true;
					this.m_nCurrentCount = 0;
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.currentCountLocker);
				}
			}
			if (!bCanceled) {
				LogQuery logQuery = (LogQuery)ResObj.m_lstData[0];
				// A total of zero means the query matched nothing: no file is created and the
				// dialog gets -1.0.
				if (logQuery.m_nTotalCount == 0u) {
					bool lockTaken4 = false;
					try {
						Monitor.Enter(this.currentCountLocker, ref lockTaken4);
						this.m_nCurrentCount = 0;
					}
					finally {
						if (lockTaken4) {
							Monitor.Exit(this.currentCountLocker);
						}
					}
					this.m_frmEventLogBackup.SetBackupProcess(-1.0);
				}
				else {
					// A null writer marks the first batch of an export, because the finishing,
					// cancel, open-failure and low-space paths all set it back to null.
					if (this.m_csvWriter == null) {
						bool bOpenFailed = false;
						// If the constructor throws, -4.0 is reported, the counter is reset and
						// nothing more is requested, which ends the export.
						try {
							this.m_csvWriter = new CsvWriter(logQuery.m_strLogBackupFilePath);
						}
						catch {
							if (this.m_csvWriter != null) {
								this.m_csvWriter.Close();
								this.m_csvWriter.Dispose();
								this.m_csvWriter = null;
							}
							bOpenFailed = true;
						}
						if (bOpenFailed) {
							bool lockTaken5 = false;
							try {
								Monitor.Enter(this.currentCountLocker, ref lockTaken5);
								this.m_nCurrentCount = 0;
							}
							finally {
								if (lockTaken5) {
									Monitor.Exit(this.currentCountLocker);
								}
							}
							this.m_frmEventLogBackup.SetBackupProcess(-4.0);
							return;
						}
						// The header row holds thirteen localized column titles and is written
						// once per file, before any data row. The event count report is reset at
						// the same time.
						CsvWriter.CsvRow csvRow = new CsvWriter.CsvRow();
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_NO"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_SYSTEM"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_STATUS"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_TYPE2"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_PRIORITY"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_DEVICE"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_USER"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_EVENT_OCCURTIME"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_EVENT_DEVICEOCCURTIME"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_EVENT_CONFIRMTIME"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_STATUSACTION_MESSAGE"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_ALARMSTATUS_MESSAGE"));
						csvRow.Add(this.m_CommonLanguage.GetText("IDS_CMS_DESCRIPTION"));
						this.m_csvWriter.WriteRow(csvRow);
						this.m_CountEventreport.Init();
					}
					// The fourth argument is the starting row number: batch index times batch size
					// plus one. With a batch size of 10, the batch at index 2 numbers its rows
					// from 21.
					this.SetData(ref this.m_DisabledDataListView, logQuery, logQuery.m_nResStartIndex * COUNT_LOG_BACKUP + 1u, false);
					int nTotalPages = 0;
					double dProgress = 0.0;
					bool lockTaken6 = false;
					try {
						Monitor.Enter(this.currentCountLocker, ref lockTaken6);
						this.m_nCurrentCount++;
						// Pages are the total divided by the batch size, rounded up, and progress
						// is batches done over pages, in percent. With 25 events and a batch size
						// of 10 there are 3 pages, and after the first batch progress is about
						// 33.3.
						nTotalPages = Convert.ToInt32(Math.Ceiling((double)logQuery.m_nTotalCount / COUNT_LOG_BACKUP));
						dProgress = (double)this.m_nCurrentCount / nTotalPages * 100.0;
					}
					finally {
						if (lockTaken6) {
							Monitor.Exit(this.currentCountLocker);
						}
					}
					// Free space is read before progress is reported. If it runs short, no next
					// batch is requested, the file is closed and the counter reset.
					bool bEnoughSpace = this.m_frmEventLogBackup.IsEnoughFreeSpace();
					this.m_frmEventLogBackup.SetBackupProcess(dProgress);
					// Once the last page is written, the file is flushed and closed, the counter
					// returns to 0, and the dialog receives the count report and leaves its
					// started state. No further request is sent.
					if (nTotalPages == this.m_nCurrentCount) {
						this.m_csvWriter.Flush();
						this.m_csvWriter.Close();
						this.m_csvWriter.Dispose();
						this.m_csvWriter = null;
						bool lockTaken7 = false;
						try {
							Monitor.Enter(this.currentCountLocker, ref lockTaken7);
							this.m_nCurrentCount = 0;
						}
						finally {
							if (lockTaken7) {
								Monitor.Exit(this.currentCountLocker);
							}
						}
						this.m_frmEventLogBackup.SetCountingEvent(this.m_CountEventreport);
						this.m_frmEventLogBackup.m_bBackupStart = false;
						return;
					}
					if (bEnoughSpace) {
						// Waits COUNT_LOG_BACKUP milliseconds before the next request. The next
						// start index is the number of batches already written, so after the first
						// batch the counter is 1 and batch 1 is asked for.
						Thread.Sleep(COUNT_LOG_BACKUP);
						RequestObj requestObj = new RequestObj(REQ_TYPE.REQ_GET_EVENT);
						LogQuery logQuery2 = this.MakeLogQuery(false);
						logQuery2.m_bLogBackup = false;
						logQuery2.m_strLogBackupFileName = "aaaaa";
						logQuery2.m_strLogBackupFilePath = "bbbb.csv";
						bool lockTaken8 = false;
						try {
							Monitor.Enter(this.currentCountLocker, ref lockTaken8);
							// The counter is checked under the same lock the cancel path takes. A
							// cancel that arrives after this batch was written therefore stops the
							// loop here and resets the counter instead of sending another request.
							if (this.m_nCurrentCount != -1) {
								logQuery2.m_nResStartIndex = (uint)this.m_nCurrentCount;
								logQuery2.m_nResCount = COUNT_LOG_BACKUP;
								requestObj.m_lstData.Add(logQuery2);
								base.Request(ref requestObj);
							}
							else {
								this.m_nCurrentCount = 0;
							}
						}
						finally {
							if (lockTaken8) {
								Monitor.Exit(this.currentCountLocker);
							}
						}
					}
					else {
						if (this.m_csvWriter != null) {
							this.m_csvWriter.Close();
							this.m_csvWriter.Dispose();
							this.m_csvWriter = null;
						}
						lock (this.currentCountLocker) {
							this.m_nCurrentCount = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// WinForms raises no event for a change of WindowState, so the last state seen is kept in
		/// mLastState and compared on every client-size change. A change calls OnWindowStateChanged
		/// before the base handler runs.
		/// </summary>
		protected override void OnClientSizeChanged(EventArgs e) {
			if (base.WindowState != this.mLastState) {
				this.mLastState = base.WindowState;
				this.OnWindowStateChanged(e);
			}
			base.OnClientSizeChanged(e);
		}

		/// <summary>
		/// Whenever the window is not minimized, the map status is requested. The layout is
		/// switched only in the Normal state. The GIS layout is used when the map host is hidden or
		/// missing and map permission is held. The plain layout, with controls moved, is used when
		/// the host is visible but permission is gone.
		/// </summary>
		protected void OnWindowStateChanged(EventArgs e) {
			if (base.WindowState != FormWindowState.Minimized) {
				RequestObj requestObj = new RequestObj();
				requestObj.m_nCommand = REQ_TYPE.REQ_MAP_VIEW_CTRL;
				requestObj.m_nSubCommand = SUB_REQ_TYPE.SUBREQ_GOOGLEMAP_GETSTATUS;
				requestObj.m_nParam = 0;
				base.Request(ref requestObj);
				if (base.WindowState == FormWindowState.Normal) {
					if (this.GoogleMapelementHostCtrl != null) {
						if (!this.GoogleMapelementHostCtrl.Visible && this.m_bGooglePermission) {
							this.InitControlGISLocation();
							return;
						}
						if (this.GoogleMapelementHostCtrl.Visible && !this.m_bGooglePermission) {
							this.InitControlLocation();
							this.RelocateControls();
							return;
						}
					}
					else if (this.m_bGooglePermission) {
						this.InitControlGISLocation();
					}
				}
			}
		}

		/// <summary>
		/// After a mouse release in the search list, the sequential-play controls are re-evaluated
		/// unless a sequential play is running.
		/// </summary>
		public void EventSearchListView_MouseUp(object sender, MouseEventArgs e) {
			if (!this.m_seqPlayBack.m_bIsSeqPlay) {
				this.EnableSeqUI();
			}
		}

		/// <summary>
		/// Builds the row context menu from the selected row of the active tab. Items 0 and 1
		/// follow the event type's m_bEventAction. Item 2 is the sequential-play start/stop entry,
		/// shown on the search tab and hidden on the realtime tab. With no selected row the detail
		/// display is cleared and nothing else runs.
		/// </summary>
		public void ShowContextMenu(object sender, DataGridViewCellMouseEventArgs e) {
			EventLogTagObj eventLogTagObj;
			if (this.m_bSeclectedRealtimeTab) {
				eventLogTagObj = (this.m_LiveEventListView.SelectedTag as EventLogTagObj);
			}
			else {
				eventLogTagObj = (this.m_EventSearchListView.SelectedTag as EventLogTagObj);
			}
			if (eventLogTagObj == null) {
				this.InitDisplay(false);
				return;
			}
			if (e.Button == MouseButtons.Right) {
				if (!this.m_bSeclectedRealtimeTab) {
					this.m_ContextMenu.Items[2].Visible = true;
				}
				EventInfo eventInfo = this.m_DataCenter.EvtTable.Get(eventLogTagObj.m_nType);
				if (eventInfo == null) {
					return;
				}
				// Log entries, digital-input events and UNIT_ETC events take this branch. Here
				// item 2 is also gated by IsAbleToPlayBackEvent. On the search tab, EnableSeqUI
				// may disable it again when fewer than two rows are selected or playback authority
				// is missing.
				if (eventLogTagObj.m_strStatus.ToUpper() == "LOG" || eventInfo.m_nUnitType == UNIT_TYPE.UNIT_TYPE_DIGITALINPUT || eventInfo.m_nUnitType == UNIT_TYPE.UNIT_ETC) {
					this.m_ContextMenu.Items[0].Enabled = eventInfo.m_bEventAction;
					this.m_ContextMenu.Items[1].Enabled = eventInfo.m_bEventAction;
					if (EventCommonLib.IsAbleToPlayBackEvent(eventLogTagObj.m_strStatus, eventLogTagObj.m_nType)) {
						this.m_ContextMenu.Items[2].Enabled = eventInfo.m_bEventAction;
					}
					else {
						this.m_ContextMenu.Items[2].Enabled = false;
					}
					if (!this.m_bSeclectedRealtimeTab) {
						if (this.m_seqPlayBack.m_bIsSeqPlay) {
							this.m_ContextMenu.Items[2].Text = this.m_CommonLanguage.GetText("IDS_CMS_SEQ_PLAYBACK_STOP");
						}
						else {
							this.m_ContextMenu.Items[2].Text = this.m_CommonLanguage.GetText("IDS_CMS_SEQ_EVENT_PLAYBACK");
						}
						if (!this.m_seqPlayBack.m_bIsSeqPlay) {
							this.EnableSeqUI();
						}
					}
					else {
						this.m_ContextMenu.Items[2].Visible = false;
					}
				}
				else if (this.m_seqPlayBack.m_bIsSeqPlay) {
					this.m_ContextMenu.Items[0].Enabled = false;
					this.m_ContextMenu.Items[1].Enabled = false;
					this.m_ContextMenu.Items[2].Text = this.m_CommonLanguage.GetText("IDS_CMS_SEQ_PLAYBACK_STOP");
					if (!this.m_bSeclectedRealtimeTab) {
						this.m_ContextMenu.Items[2].Enabled = true;
					}
					else {
						this.m_ContextMenu.Items[2].Visible = false;
					}
				}
				else {
					this.m_ContextMenu.Items[0].Enabled = eventInfo.m_bEventAction;
					this.m_ContextMenu.Items[1].Enabled = eventInfo.m_bEventAction;
					if (!this.m_bSeclectedRealtimeTab) {
						this.m_ContextMenu.Items[2].Text = this.m_CommonLanguage.GetText("IDS_CMS_SEQ_EVENT_PLAYBACK");
						this.EnableSeqUI();
					}
					else {
						this.m_ContextMenu.Items[2].Visible = false;
					}
				}
				// The menu opens on the live list at the mouse position converted to that list's
				// client coordinates, whichever tab is active.
				Point location = this.m_LiveEventListView.PointToClient(Control.MousePosition);
				this.m_ContextMenu.Show(this.m_LiveEventListView, location);
			}
			else if (e.Button == MouseButtons.Left && !this.m_bSeclectedRealtimeTab) {
				this.EnableSeqUI();
			}
			// Runs for every click that has a selected row, except a right click on an event type
			// that EvtTable does not return.
			this.EventSearchListView_EventTypeNofication(sender, e);
		}

		/// <summary>
		/// Sequential play needs more than one selected row in the search list, plus
		/// m_bInstantPlayerAuth. The play button and menu item 2 are always set together, and with
		/// 0 or 1 rows selected both are disabled regardless of authority.
		/// </summary>
		private void EnableSeqUI() {
			if (this.m_EventSearchListView.SelectedRows.Count <= 1) {
				this.m_btnSeqPlayCtrl.Enabled = false;
				this.m_ContextMenu.Items[2].Enabled = false;
				return;
			}
			if(this.m_bInstantPlayerAuth)
			{
				this.m_btnSeqPlayCtrl.Enabled = true;
				this.m_ContextMenu.Items[2].Enabled = true;
			}
			else
			{
				this.m_btnSeqPlayCtrl.Enabled = false;
				this.m_ContextMenu.Items[2].Enabled = false;
			}
		}

		private void m_xScreen_OnNotifySelectedTileStatus(object sender, TileEventArgs args) {
			this.m_CurrentTileStatus = args.Status;
			// The zoom ratio is formatted with one decimal, so a ratio of 2 shows as 2.0, and the
			// same text is appended to both zoom tooltips.
			this.m_strCurrentZoomRate = string.Format("{0} {1:0.0}", this.m_CommonLanguage.GetText("IDS_CMS_SCRREN_NOWPECENT"), args.Status.m_fDzRatio);
			this.m_btnZoomIn.ToolTipText = string.Format("[{0}]  {1}", this.m_CommonLanguage.GetText("IDS_CMS_SCREEN_ZOOMIN"), this.m_strCurrentZoomRate);
			this.m_btnZoomOut.ToolTipText = string.Format("[{0}]  {1}", this.m_CommonLanguage.GetText("IDS_CMS_SCREEN_ZOOMOUT"), this.m_strCurrentZoomRate);
		}

		/// <summary>
		/// Can be called from a worker thread: when off the UI thread it re-invokes itself through
		/// Invoke, which waits until the UI thread has enabled the button.
		/// </summary>
		private void EnableEventSearchBtn() {
			if (this.m_btnEventSearch.InvokeRequired) {
				DeleBtnUIEnable method = new DeleBtnUIEnable(EnableEventSearchBtn);
				this.Invoke(method);
			}
			else {
				this.m_btnEventSearch.Enabled = true;
			}
		}

		/// <summary>
		/// Uses the same Invoke pattern. It clears the choice selection and row colors, clears the
		/// play flags and stops the media check timer. It sets speed back to 1, empties and
		/// disables the confirm controls and detail labels, and resets the play button image. The
		/// map's sequence display is cleared last.
		/// </summary>
		private void FinishSeqPlay() {
			if (this.InvokeRequired) {
				DeleBtnUIEnable method = new DeleBtnUIEnable(this.FinishSeqPlay);
				this.Invoke(method);
			}
			else {
				this.m_cbLinkedCamera.Enabled = true;
				this.m_seqPlayBack.m_bIsStopSeqPlayCmd = false;
				this.m_EventSearchListView.IsAbleChoiceSelect = false;
				this.m_EventSearchListView.m_lstChoiceSelect.Clear();
				this.m_EventSearchListView.ResetRowColor();
				this.m_seqPlayBack.m_bIsSeqPlay = false;
				this.m_seqPlayBack.m_bIsFinishNormalPaly = false;
				this.m_seqPlayBack.m_bIsFinishReversePlay = false;
				this.m_seqPlayBack.m_bIsSeqPlay = false;
				this.m_seqPlayBack.StopMediaCheckTimer();
				this.m_btnSeqPlayCtrl.Enabled = false;
				this.m_nSpeed = 1;
				this.m_cbConfirmMsgKind.SelectedIndex = 0;
				this.m_txtConfirmMsg.Text = "";
				this.m_txtConfirmMsg.Enabled = false;
				this.m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();
				this.m_btConfirm.Enabled = false;
				this.m_cbConfirmMsgKind.Enabled = false;
				this.m_cbLinkedCamera.Clear();
				this.m_lbStatusText.Text = "";
				this.m_lbTimeText.Text = "";
				this.m_lbUserNameText.Text = "";
				this.m_lbDeviceInfoText.Text = "";
				this.m_lbEvtTypeText.Text = "";
				this.m_lbEvtTypeText.Refresh();
				CustomButtonEx seqPlayButton = this.m_btnSeqPlayCtrl;
				// Only the fourth image of the set is supplied; the other entries stay null.
				Image[] images = new Image[4];
				images[3] = Resource.bottomframe_timesearch_playbutton_play1_seq;
				seqPlayButton.BackgroundImageSet = images;
				this.SetGoogleEventSeqPlayValue("", "");
			}
		}

		/// <summary>
		/// Turns the event row into a Log and requests its event action with nParam on a new
		/// thread, so the calling thread returns without waiting for base.Request.
		/// </summary>
		public void Req_GetEventAction(EventLogTagObj evtobj, int nParam) {
			Log nLog = this.MakeLog(evtobj);
			RequestObj requestObj = new RequestObj();
			requestObj.m_nCommand = REQ_TYPE.REQ_GET_SERVER_EVENT;
			requestObj.m_nSubCommand = SUB_REQ_TYPE.SUBREQ_GET_EVT_ACTION;
			requestObj.m_nParam = nParam;
			requestObj.m_lstData.Add(nLog);
			Thread thread = new Thread(new ParameterizedThreadStart(this.Req_GetEventActionByThread));
			thread.Start(requestObj);
		}

		/// <summary>
		/// The thread parameter arrives as object, and anything that is not a RequestObj is
		/// ignored.
		/// </summary>
		private void Req_GetEventActionByThread(object ParamReqObj) {
			RequestObj requestObj = ParamReqObj as RequestObj;
			if (requestObj == null) {
				return;
			}
			base.Request(ref requestObj);
		}

		private void _customlistview_KeyUp(object sender, KeyEventArgs e) {
			// Key values 38 and 40 are the Up and Down arrow keys. After the keyboard moves the
			// selection, the detail panel is refilled from the new row and its event action is
			// requested with parameter 3.
			if (e.KeyValue == 38 || e.KeyValue == 40) {
				if (this.m_bSeclectedRealtimeTab) {
					EventLogTagObj eventLogTagObj = this.m_LiveEventListView.SelectedTag as EventLogTagObj;
					if (eventLogTagObj == null) {
						this.InitDisplay(false);
						return;
					}
					this.ParseEventInfo(eventLogTagObj);
					this.Req_GetEventAction(eventLogTagObj, 3);
					return;
				}
				else {
					EventLogTagObj eventLogTagObj = this.m_EventSearchListView.SelectedTag as EventLogTagObj;
					if (eventLogTagObj == null) {
						this.InitDisplay(false);
						return;
					}
					this.ParseEventInfo(eventLogTagObj);
					this.Req_GetEventAction(eventLogTagObj, 3);
				}
			}
		}

		private void EventListSelectionChange(object sender, EventArgs e) {
			if (!this.m_bSeclectedRealtimeTab && !this.m_seqPlayBack.m_bIsSeqPlay) {
				this.EnableSeqUI();
			}
		}

		/// <summary>
		/// Forwards a live event to the side menu tree only once the tree's window handle exists.
		/// Otherwise, and on any exception, a trace line is written and the event is dropped.
		/// </summary>
		private void NotifyToTree(EventObj EvtObj) {
			try {
				if (this.m_LiveSideMenu.IsHandleCreated) {
					this.m_LiveSideMenu.OnEvent(EvtObj);
				}
				else {
					Trace.WriteLine("[EXCEPTION] IsHandleCreated == false ");
				}
			}
			catch (Exception ex) {
				Trace.WriteLine("[EXCEPTION] LiveViewForm.NotifyToTree : " + ex.Message);
			}
		}

		/// <summary>
		/// Setting Checked inside the cascade raises AfterCheck again. m_bEntrance is cleared
		/// during the cascade so those nested events do nothing, and it is set back afterwards.
		/// </summary>
		private void treeView_AfterCheck(object sender, TreeViewEventArgs e) {
			if (this.m_bEntrance) {
				this.m_bEntrance = false;
				this.ChildTreeNodeCheck(e.Node, e.Node.Checked);
				this.ParentTreeNodeCheck(e.Node, e.Node.Checked);
				this.m_bEntrance = true;
			}
		}

		/// <summary>
		/// Works depth-first: every descendant takes the new state before the node itself.
		/// </summary>
		private void ChildTreeNodeCheck(TreeNode node, bool Checked) {
			foreach (TreeNode node2 in node.Nodes) {
				this.ChildTreeNodeCheck(node2, Checked);
			}
			node.Checked = Checked;
		}

		/// <summary>
		/// A parent is checked only when all its children are checked, and this is re-evaluated
		/// level by level up to the root. With children A and B, checking A while B is unchecked
		/// leaves the parent unchecked. Checking B too checks the parent, and the grandparent is
		/// then judged on its own children.
		/// </summary>
		private void ParentTreeNodeCheck(TreeNode node, bool Checked) {
			if (node.Parent == null) {
				return;
			}
			bool bAllChecked = true;
			foreach (TreeNode treeNode in node.Parent.Nodes) {
				if (!treeNode.Checked) {
					bAllChecked = false;
					break;
				}
			}
			node.Parent.Checked = bAllChecked;
			this.ParentTreeNodeCheck(node.Parent, bAllChecked);
		}

		/// <summary>
		/// Advances sequential playback by one item in the current direction. The rows of the
		/// finished item return to the selection color, the next or previous item is loaded and its
		/// rows painted as playing, authority or playback is requested, and the media check timer
		/// restarts. When no item is left, the timer stops, that direction's finished flag is set
		/// and a media stop is sent.
		/// </summary>
		private void PlaySequential() {
			// After a failed media open, the playback controls are re-enabled before moving on.
			if (this.m_seqPlayBack.m_bIsFailMediaOpen) {
				this.PlayBackUIEnable(true);
			}
			if (this.m_seqPlayBack.m_bReverse) {
				if (!this.m_seqPlayBack.IsFinishedReverseSeqPlay()) {
					this.m_EventSearchListView.SetRowColor(EventCommonLib.GetSelectedRowsColor, this.m_seqPlayBack.m_lstRowIndex);
				}
				SeqPlayBack.SeqPlayBackInfo previousPlayItem = this.m_seqPlayBack.GetPreviousPlayItem();
				if (previousPlayItem != null) {
					this.MediaCloseByUser(false);
					this.m_seqPlayBack.m_StartTime = previousPlayItem.m_SysTime;
					this.m_seqPlayBack.m_EndTime = previousPlayItem.m_SysTime;
					this.m_seqPlayBack.m_mediaPlayTime = previousPlayItem.m_SysTime;
					this.m_seqPlayBack.m_bIsSeqPlay = true;
					this.m_CurrentPlayerInfo.uid = previousPlayItem.UID;
					// With m_bGISLeft, the clip starts m_nPostEventTime seconds before the event
					// and reverse mode ends after this item. Otherwise it starts that many seconds
					// after the event and reverse mode stays on. For an event at second 100 and a
					// post-event time of 5, these give 95 and 105.
					if (this.m_seqPlayBack.m_bGISLeft) {
						this.m_CurrentPlayerInfo.timestamp = previousPlayItem.m_SysTime.AddSeconds(this.m_seqPlayBack.m_nPostEventTime * -1.0);
						this.m_seqPlayBack.m_bGISLeft = false;
						this.m_seqPlayBack.m_bReverse = false;
					}
					else {
						this.m_CurrentPlayerInfo.timestamp = previousPlayItem.m_SysTime.AddSeconds((double)this.m_seqPlayBack.m_nPostEventTime);
						this.m_seqPlayBack.m_bReverse = true;
					}
					this.m_nReqId = previousPlayItem.m_nParentUID;
					this.m_seqPlayBack.m_bIsFirstFrame = true;
					this.m_seqPlayBack.m_bIsStopSeqPlayCmd = false;
					this.m_bNeedtoGetAuth = true;
					// The head of m_lstRowIndex and every row whose time equals the head's time
					// are painted as playing, so events sharing one timestamp light up together.
					// m_lstRowIndex must not be empty here.
					List<int> list = new List<int>();
					list.Add(this.m_seqPlayBack.m_lstRowIndex[0]);
					for (int i = 1; i < this.m_seqPlayBack.m_lstDateTime.Count; i++) {
						if (this.m_seqPlayBack.m_lstDateTime[i] == this.m_seqPlayBack.m_lstDateTime[0]) {
							list.Add(this.m_seqPlayBack.m_lstRowIndex[i]);
						}
					}
					this.m_EventSearchListView.SetRowColor(EventCommonLib.GetPlayingRowsColor, list);
					this.MoveToGoogleMapIcon(previousPlayItem.m_nSourceUID, this.m_CurrentPlayerInfo.uid);
					// Reverse steps always ask for authority again; forward steps below may skip
					// it.
					this.Request_Authority(this.m_nAlreadyGetPid, false);
					this.m_seqPlayBack.StartMediaCheckTimer();
					this.PlayBackUIEnable(false);
					this.SetGoogleEventSeqPlayValue(this.m_seqPlayBack.GetSelectedRowCount.ToString(), this.m_seqPlayBack.GetRowIndex.ToString());
					return;
				}
				this.m_seqPlayBack.StopMediaCheckTimer();
				this.m_seqPlayBack.m_bIsFinishReversePlay = true;
				this.m_seqPlayBack.m_bReverse = false;
				this.Reqeust_MediaControl(MEDIA_CONTROL.REQ_MEDIA_STOP, 0, this.m_PausedTime);
				return;
			}
			else {
				if (this.m_seqPlayBack.m_bReverse) {
					return;
				}
				if (!this.m_seqPlayBack.IsFinishedNormalSeqPlay()) {
					this.m_EventSearchListView.SetRowColor(EventCommonLib.GetSelectedRowsColor, this.m_seqPlayBack.m_lstRowIndex);
				}
				SeqPlayBack.SeqPlayBackInfo nextPlayItem = this.m_seqPlayBack.GetNextPlayItem();
				if (nextPlayItem != null) {
					this.MediaCloseByUser(false);
					this.m_seqPlayBack.m_StartTime = nextPlayItem.m_SysTime;
					this.m_seqPlayBack.m_EndTime = nextPlayItem.m_SysTime;
					this.m_seqPlayBack.m_mediaPlayTime = nextPlayItem.m_SysTime;
					this.m_seqPlayBack.m_bIsSeqPlay = true;
					this.m_CurrentPlayerInfo.uid = nextPlayItem.UID;
					// Forward clips start m_nPreEventTime seconds before the event: at second 100
					// with a pre-event time of 10, playback starts at second 90.
					this.m_CurrentPlayerInfo.timestamp = nextPlayItem.m_SysTime.AddSeconds(this.m_seqPlayBack.m_nPreEventTime * -1.0);
					this.m_nReqId = nextPlayItem.m_nParentUID;
					this.m_seqPlayBack.m_bIsFirstFrame = true;
					this.m_seqPlayBack.m_bIsStopSeqPlayCmd = false;
					List<int> list2 = new List<int>();
					list2.Add(this.m_seqPlayBack.m_lstRowIndex[0]);
					for (int i = 1; i < this.m_seqPlayBack.m_lstDateTime.Count; i++) {
						if (this.m_seqPlayBack.m_lstDateTime[i] == this.m_seqPlayBack.m_lstDateTime[0]) {
							list2.Add(this.m_seqPlayBack.m_lstRowIndex[i]);
						}
					}
					this.m_EventSearchListView.SetRowColor(EventCommonLib.GetPlayingRowsColor, list2);
					this.MoveToGoogleMapIcon(nextPlayItem.m_nSourceUID, this.m_CurrentPlayerInfo.uid);
					// When the item's parent is the one authority was last obtained for, playback
					// is requested at once. Otherwise m_bNeedtoGetAuth is set and authority is
					// requested first.
					Guid parentUid = this.GetParentUid(this.m_CurrentPlayerInfo.uid);
					if (this.m_nAlreadyGetPid == parentUid) {
						this.RequestPlayBack(parentUid, this.m_CurrentPlayerInfo.uid, this.m_CurrentPlayerInfo.timestamp);
					}
					else {
						this.m_bNeedtoGetAuth = true;
						this.Request_Authority(this.m_nAlreadyGetPid, false);
					}
					this.m_seqPlayBack.StartMediaCheckTimer();
					this.PlayBackUIEnable(false);
					this.SetGoogleEventSeqPlayValue(this.m_seqPlayBack.GetSelectedRowCount.ToString(), this.m_seqPlayBack.GetRowIndex.ToString());
					return;
				}
				// No item is left: playback stops at m_PausedTime and the forward finished flag is
				// set.
				this.m_seqPlayBack.StopMediaCheckTimer();
				this.m_seqPlayBack.m_bIsFinishNormalPaly = true;
				this.Reqeust_MediaControl(MEDIA_CONTROL.REQ_MEDIA_STOP, 0, this.m_PausedTime);
				return;
			}
		}
	}
}
