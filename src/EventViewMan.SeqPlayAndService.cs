/*
 * Handles the event viewer's playback and service side: list selections and double clicks become
 * event-action or instant-viewer requests, and a sequential mode plays the selected search rows
 * one after another. Sequential playback is toggled on the UI thread but prepared and stopped on
 * worker threads, and StartSeqPlay marshals itself back to the UI thread to pick the next item,
 * wait on m_bGetReleaseAuthority, recolor rows and request authority for the item's parent. Every
 * outgoing request passes through Request, which stamps this manager as requestor before
 * forwarding. Confirmation notices rebuild a list tag, refresh the detail panel when it matches
 * the selection, and update confirm counts for the list that changed. Res_ShowViewer tears down
 * forms, threads, handles and event subscriptions when the show-viewer response for this manager
 * has m_bShow false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonLib.IManager;
using CommonMessageForms;
using Microsoft.Win32;
using XScreenCtrl;
using Resources = DllEventViewMan.Properties.Resource;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        /// <summary>
        /// Double click on a live-list row: after the tag, permission and playability checks pass,
        /// asks for the event's action with code 0x02, or queues the tag while a previous request
        /// is still pending.
        /// </summary>
        private void LiveEventListView_ListItemDoubleClick(object sender, EventArgs e)
        {
            DataListViewEx ListView = sender as DataListViewEx;
            if (ListView == null)
                return;

            // An empty selection resets the current tag and sends nothing.
            if (ListView.SelectedTag == null) 
            {
                InitCurrentTag();
                return;
            }

            // This is an exact type comparison, not an "is" test, so a tag of any other runtime
            // type, derived types included, goes to InitDisplay(false).
            if ((ListView.SelectedTag).GetType() != typeof(CommonCustomControlLib.CustomControls.Event.EventLogTagObj))
            {
                InitDisplay(false);
                return;
            }

            // Sequential playback is switched off before the checks below, so it stays off even
            // when one of them returns early.
            m_seqPlayBack.m_bIsSeqPlay = false;

            CommonCustomControlLib.CustomControls.Event.EventLogTagObj tag = (CommonCustomControlLib.CustomControls.Event.EventLogTagObj)ListView.SelectedTag;

            // The check uses the tag's UID and the PLAY_EVENT capability; without it the handler
            // stops silently, with no message shown.
            if (!m_DataCenter.CheckUserPermission(tag.m_nUID, CommonLib.USER_CAP.PLAY_EVENT)) return;

            // For an event whose status and type cannot be played back, the handler closes the
            // current media, as a user close would, instead of starting a request.
            if (!EventCommonLib.IsAbleToPlayBackEvent(tag.m_strStatus, tag.m_nType))
            {
                MediaCloseByUser(true);
                return;
            }

            bSelectedOvelapCombo = false;

            // Records which tab the playback came from, so later code can tell live-tab playback
            // from search-tab playback.
            m_bPlaybackSelectedTab = m_bSeclectedRealtimeTab;

            // m_bWait and the queue are guarded together by waitLocker. Only the caller that finds
            // m_bWait false and sets it sends a request; a tag that arrives while it is set is
            // added to m_PlaybackQueryQueue and nothing is requested.
            lock (waitLocker)
            {
                if (m_bWait)
                {
                    m_PlaybackQueryQueue.Enqueue(tag);
                    return;
                }

                m_bWait = true;
            }
            Req_GetEventAction(tag, 0x02);

        }

        /// <summary>
        /// Toolbar toggle for sequential playback: if a sequence is running it is stopped,
        /// otherwise current media is closed and a new sequence is prepared from the selected
        /// search rows.
        /// </summary>
        private void SequentialPlayback(object sender, EventArgs e)
        {
            m_bPlaybackSelectedTab = m_bSeclectedRealtimeTab;

            if (m_seqPlayBack.m_bIsSeqPlay)
            {
                // Stopping and preparing run on new threads. The controls they touch are reached
                // through Invoke.
                Thread seqThread = new Thread(StopSeqPlay);
                seqThread.Start();
            }
            else
            {
                // The current media is closed on the calling thread before the preparing thread
                // starts.
                MediaCloseByUser(true);

                Thread seqThread = new Thread(PrepareSeqPlay);
                seqThread.Start();
            }

        }

        /// <summary>
        /// Runs on a worker thread. Without instant-player authorization the selection is cleared
        /// and nothing is prepared.
        /// </summary>
        private void PrepareSeqPlay()
        {

            if (!m_bInstantPlayerAuth)
            {
                this.Invoke(new DeleBtnUIEnable(m_EventSearchListView.ClearSelection));
                return;
            }

            // SelectedRows is read through Invoke because the grid belongs to the UI thread; the
            // returned collection is handed to SetListInfo.
            m_seqPlayBack.SetListInfo((DataGridViewSelectedRowCollection)this.Invoke(new Func<DataGridViewSelectedRowCollection>(() => m_EventSearchListView.SelectedRows)));

        }

        /// <summary>
        /// Runs on a worker thread: ends the sequence, raises the stop flag before the media is
        /// closed, then resets the button tooltip through Invoke.
        /// </summary>
        private void StopSeqPlay()
        {
            FinishSeqPlay();
            m_seqPlayBack.m_bIsStopSeqPlayCmd = true;
            MediaCloseByUser(true);
            this.Invoke(new DeleBtnUIEnable(() => m_btnSeqPlayCtrl.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_SEQ_EVENT_PLAYBACK")));
        }
        
        
        /// <summary>
        /// Starts playback of the next queued sequential item; a call from a worker thread
        /// re-enters itself through Invoke, so the rest always runs on the UI thread.
        /// </summary>
        private void StartSeqPlay()
        {
            if (InvokeRequired)
            {
                DeleBtnUIEnable dele = new DeleBtnUIEnable(StartSeqPlay);
                this.Invoke(dele);
                return;
            }

            m_seqPlayBack.m_bIsSeqPlay = true;
            m_EventSearchListView.IsAbleChoiceSelect = true;
            // Colors the selected rows with the selected-row color before the current item's rows
            // get the playing color further down.
            m_EventSearchListView.SetRowColor(EventCommonLib.GetSelectedRowsColor, m_seqPlayBack.GetSelectedRowIndex());
            // The pre-event and post-event lengths are read from system settings each time a new
            // item starts.
            m_seqPlayBack.m_nPreEventTime = m_DataCenter.SysInfo.m_nSeqPlayPreTime;
            m_seqPlayBack.m_nPostEventTime = m_DataCenter.SysInfo.m_nSeqPlayPostTime;

            SeqPlayBack.SeqPlayBackInfo listInfo = m_seqPlayBack.GetNextPlayItem();
            // A null item means nothing is left to play, so sequential mode is turned off,
            // selection and choice-select are reset, and the sequence is finished.
            if (listInfo == null)
            {
                m_seqPlayBack.m_bIsSeqPlay = false;

                m_EventSearchListView.ClearSelection();

                m_EventSearchListView.IsAbleChoiceSelect = false;

                FinishSeqPlay();
                return;
            }
            

            m_seqPlayBack.m_bReverse = false;

            m_EventSearchListView.ClearSelection();

            // Start, end and media time all begin at the event's own time; the pre-event offset is
            // applied only to the player timestamp below.
            m_seqPlayBack.m_StartTime = listInfo.m_SysTime;
            m_seqPlayBack.m_EndTime = listInfo.m_SysTime;
            m_seqPlayBack.m_mediaPlayTime = listInfo.m_SysTime;
            m_seqPlayBack.m_bIsSeqPlay = true;

            m_CurrentPlayerInfo.uid = listInfo.UID;
            // The player starts before the event by the pre-event length: an event at 10:00:30
            // with a pre time of 5 gives a timestamp of 10:00:25.
            m_CurrentPlayerInfo.timestamp = listInfo.m_SysTime.AddSeconds(m_seqPlayBack.m_nPreEventTime * -1); ;
            m_nReqId = listInfo.m_nParentUID;

            // The grid's choice-select list is rebuilt as a copy of the sequence's selected row
            // indexes.
            m_EventSearchListView.m_lstChoiceSelect.Clear();
            for (int iCount = 0; iCount < m_seqPlayBack.m_lstSelectedRowIndex.Count; iCount++)
            {
                m_EventSearchListView.m_lstChoiceSelect.Add(m_seqPlayBack.m_lstSelectedRowIndex[iCount]);
            }

            // Only the fourth image slot is set, to the stop image, so the button shows it while
            // the sequence runs.
            m_btnSeqPlayCtrl.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_stop_seq };
            m_seqPlayBack.m_bIsStopSeqPlayCmd = false;

            m_seqPlayBack.StartMediaCheckTimer();

            // m_bIsFirstFrame is set after the media check timer has been started.
            m_seqPlayBack.m_bIsFirstFrame = true;

            // Waits for m_bGetReleaseAuthority in 100 ms steps; i runs 0 to 35, so up to 36
            // sleeps, about 3.6 seconds. The flag has to be set by another thread, since this UI
            // thread sleeps in between and processes no messages.
            for (int i = 0; i <= 3.5 * 10; i++)
            {
                Thread.Sleep(100);

                if (m_seqPlayBack.m_bGetReleaseAuthority == true)
                    break;
            }

            // Collects every row whose date-time equals the first entry's: with times [t1, t1, t2]
            // and rows [4, 5, 7], rows 4 and 5 get the playing color.
            List<int> lstRowIndex = new List<int>();
            lstRowIndex.Add(m_seqPlayBack.m_lstRowIndex[0]);

            for (int iCount = 1; iCount < m_seqPlayBack.m_lstDateTime.Count; iCount++)
            {
                if (m_seqPlayBack.m_lstDateTime[iCount] == m_seqPlayBack.m_lstDateTime[0])
                {
                    lstRowIndex.Add(m_seqPlayBack.m_lstRowIndex[iCount]);
                }
            }

            m_EventSearchListView.SetRowColor(EventCommonLib.GetPlayingRowsColor, lstRowIndex);

            // Passes the sequence's selected-row count and current row index, as strings, to the
            // map view.
            SetGoogleEventSeqPlayValue(m_seqPlayBack.GetSelectedRowCount.ToString(), m_seqPlayBack.GetRowIndex.ToString());

            MoveToGoogleMapIcon(listInfo.m_nSourceUID, m_CurrentPlayerInfo.uid);

            // The flag is cleared before the new authority request, so the next wait loop only
            // sees a release that happens after this point.
            m_seqPlayBack.m_bGetReleaseAuthority = false;

            Request_Authority(listInfo.m_nParentUID, true);

            // Zoom and goto controls stay disabled while the sequence plays.
            PlayBackUIEnable(false);
            m_btnSeqPlayCtrl.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_SEQ_PLAYBACK_STOP");
        }

        /// <summary>
        /// Opens the instant playback viewer for the selected event of whichever tab is active, but
        /// only for event types whose m_bEventAction is set.
        /// </summary>
        public void ShowInstantPlayer(object sender, EventArgs e)
        {
            CommonCustomControlLib.CustomControls.Event.EventLogTagObj eventLogTag = null;

            if (m_bSeclectedRealtimeTab)
                eventLogTag = m_LiveEventListView.SelectedTag as CommonCustomControlLib.CustomControls.Event.EventLogTagObj;
            else 
                eventLogTag = m_EventSearchListView.SelectedTag as CommonCustomControlLib.CustomControls.Event.EventLogTagObj;  

            if (eventLogTag == null)
                return;

            CommonLib.Control.EventInfo evt = m_DataCenter.EvtTable.Get(eventLogTag.m_nType);
            if (!evt.m_bEventAction)
                return;

            Screen ParentScreen = Screen.FromControl(this);
            // Stores the bounds of the screen showing this form in the tag sent with the request.
            eventLogTag.MonitorRect = ParentScreen.Bounds;

            RequestObj ReqObj = new RequestObj();
            ReqObj.m_lstData.Add(eventLogTag);
            ReqObj.m_nNodeUuid = eventLogTag.m_nUID;
            ReqObj.m_nCommand = REQ_TYPE.SHOW_INSTANT_PLAY_BACK_VIEWER;

            Request(ref ReqObj);
        }

        /// <summary>
        /// Same lookup and checks as ShowInstantPlayer, but asks for the instant live viewer and
        /// sets m_nParam to 1.
        /// </summary>
        private void LiveEventListView_ListItemCallInstantViewer(object sender, EventArgs e)
        {

            CommonCustomControlLib.CustomControls.Event.EventLogTagObj eventLogTag = null;

            if (m_bSeclectedRealtimeTab)
                eventLogTag = m_LiveEventListView.SelectedTag as CommonCustomControlLib.CustomControls.Event.EventLogTagObj;
            else 
                eventLogTag = m_EventSearchListView.SelectedTag as CommonCustomControlLib.CustomControls.Event.EventLogTagObj;  

            if (eventLogTag == null)
                return;

            CommonLib.Control.EventInfo evt = m_DataCenter.EvtTable.Get(eventLogTag.m_nType);
            if (!evt.m_bEventAction)
                return;

            Screen ParentScreen = Screen.FromControl(this);
            eventLogTag.MonitorRect = ParentScreen.Bounds;

            RequestObj ReqObj = new RequestObj();
            ReqObj.m_nCommand = REQ_TYPE.SHOW_INSTANT_LIVE_VIEWER;
            ReqObj.m_nNodeUuid = eventLogTag.m_nUID;
            ReqObj.m_lstData.Add(eventLogTag);
            ReqObj.m_nParam = 1;

            Request(ref ReqObj);

        }
        
        /// <summary>
        /// Selection change in the search list: parses the selected event into the detail display
        /// and requests its event action with code 3 unless sequential playback is running.
        /// </summary>
        private void EventSearchListView_EventTypeNofication(object sender, EventArgs e)
        {
            DataListViewEx ListView = sender as DataListViewEx;
            if (ListView == null)
                return;

            if (ListView.SelectedTag == null)
            {
                InitCurrentTag();
                return;
            }

            if ((ListView.SelectedTag).GetType() == typeof(CommonCustomControlLib.CustomControls.Event.EventLogTagObj))
            {
                ParseEventInfo((CommonCustomControlLib.CustomControls.Event.EventLogTagObj)ListView.SelectedTag);

                // While a sequence is playing no event-action request is sent here.
                if (m_seqPlayBack.m_bIsSeqPlay == false)
                    Req_GetEventAction((CommonCustomControlLib.CustomControls.Event.EventLogTagObj)ListView.SelectedTag, 3);
            }
            else
            {
                InitDisplay(false);
            }
        }

        /// <summary>
        /// Opens the instant live viewer for the sender's selected event; unlike the live-list
        /// handler it skips the event-type action check and does not set MonitorRect.
        /// </summary>
        private void EventSearchListView_ListItemCallInstantViewer(object sender, EventArgs e)
        {
            DataListViewEx ListView = sender as DataListViewEx;
            if (ListView == null)
                return;

            if (ListView.SelectedTag == null) return;

            if ((ListView.SelectedTag).GetType() != typeof(CommonCustomControlLib.CustomControls.Event.EventLogTagObj)) return;

            CommonCustomControlLib.CustomControls.Event.EventLogTagObj eventLogTag = (CommonCustomControlLib.CustomControls.Event.EventLogTagObj)ListView.SelectedTag;

            RequestObj ReqObj = new RequestObj();
            ReqObj.m_nCommand = REQ_TYPE.SHOW_INSTANT_LIVE_VIEWER;
            ReqObj.m_nNodeUuid = eventLogTag.m_nUID;
            ReqObj.m_lstData.Add(eventLogTag);
            ReqObj.m_nParam = 1;

            Request(ref ReqObj);
        }

        /// <summary>
        /// Refills the linked-camera combo from m_LinkedCamList; it ends up enabled only when the
        /// list is non-empty and enable is true, and with an empty list it stays empty and
        /// disabled.
        /// </summary>
        public void SetCamreaCombo(bool enable)
        {
            if (InvokeRequired)
            {
                DelePlayBackUIEnable dele = new DelePlayBackUIEnable(SetCamreaCombo);
                this.Invoke(dele, enable);
                return;
            }

            m_cbLinkedCamera.Clear();

            if (m_LinkedCamList.Count > 0)
            {
                m_cbLinkedCamera.Enabled = true;

                if (enable == false)
                {
                    m_cbLinkedCamera.Enabled = false;
                }
            }
            else
            {
                m_cbLinkedCamera.Enabled = false;
            }

            for (int iCount = 0; iCount < m_LinkedCamList.Count; iCount++)
            {
                m_cbLinkedCamera.Add(m_LinkedCamList[iCount]);
                // SelectedIndex is reset to 0 on every add, so after the loop the first camera is
                // selected.
                m_cbLinkedCamera.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Each input gets its own sink, kept in m_lstInputSink before the input is handed to it.
        /// </summary>
        public override int AcceptInput(IManInput Input)
        {
            IManInputSink pInputSink = new IEventInputSink(this, Input.ManType);
            m_lstInputSink.Add(pInputSink);
            pInputSink.AcceptInput(Input);
            return 0;
        }

        /// <summary>
        /// The message thread is started before the first request, the load of camera-linked event
        /// data, is sent.
        /// </summary>
        public override int StartService()
        {
            m_nStatus = SERVICE_STATUS.START;
            StartMsgThread();

            RequestObj ReqObj = new RequestObj();
            ReqObj.m_nCommand = REQ_TYPE.GET_CAM_LINKED_LOG;
            ReqObj.m_nSubCommand = SUB_REQ_TYPE.LOAD_EVENT_LINK;

            Request(ref ReqObj);

            return 0;
        }

        public override int StopService()
        {
            m_nStatus = SERVICE_STATUS.STOP;
            StopMsgThread();
            return 0;
        }

        /// <summary>
        /// Stamps this manager onto the request's requestor list, then sends it on with RequestEx
        /// toward the tile manager; the result of RequestEx is not passed back, so this always
        /// returns 0.
        /// </summary>
        public override int Request(ref RequestObj ReqObj)
        {
            ReqObj.PushRequestor(MAN_TYPE.EVT_VIEW_MAN);
            this.RequestEx(ref ReqObj, MAN_TYPE.TILE);

            return 0;
        }
      


        /// <summary>
        /// Maps a status code to its display text, accepting the two spellings listed; any other
        /// value, such as "new" in lower case, gives null.
        /// </summary>
        private string GetStatusText(string str)
        {
            if (str == "Confirmed") return InsertLog.LangStrings.Str_Confirmed;
            else if (str == "Log" || str == "LOG") return InsertLog.LangStrings.Str_Log;
            else if (str == "NEW" || str == "New") return InsertLog.LangStrings.Str_New;

            return null;
        }

        /// <summary>
        /// Applies a confirmation notice to the given list; off the UI thread it re-invokes itself
        /// through the form's Invoke.
        /// </summary>
        public void SetNotifyConfirmedStatus(CommonLib.Control.Log log, ref DataListViewEx EventList)
        {

            if (m_LiveEventListView.InvokeRequired)
            {
                DeleSetConfirmText dele = new DeleSetConfirmText(SetNotifyConfirmedStatus);
                this.Invoke(dele, log, EventList);
                return;
            }

            int nItemIndex = 0;

            // Invalid log types are ignored entirely.
            if (log.m_nType == LOG_TYPE.INVALID) return;

            CommonCustomControlLib.CustomControls.Event.EventLogTagObj Tag = new CommonCustomControlLib.CustomControls.Event.EventLogTagObj();

            Tag.m_nUID = log.Uuid;
            Tag.m_strStatus = "Confirmed";
            Tag.m_strStatusText = GetStatusText(Tag.m_strStatus);
            Tag.m_nLogUid = log.m_nLogID;
            Tag.m_strUser = log.m_strUser;
            Tag.DtConfirmTime = log.m_tConfirmTime;
            Tag.m_strConFirmDescription = log.m_strDescription;

            // Without the confirm menu item only the fixed codes "1", "2" and "4" are mapped, to
            // combo indexes 0, 1 and 2; any other code leaves the keyword unset and the index at
            // 0.
            if (!bConfrimMenuItem)
            {
                if (log.m_strKeyword == "1")
                {
                    Tag.m_strKeyword = InsertLog.LangStrings.Str_EventNomal;
                    nItemIndex = 0;
                }
                else if (log.m_strKeyword == "2")
                {
                    Tag.m_strKeyword = InsertLog.LangStrings.Str_EventAbnomal;
                    nItemIndex = 1;
                }
                else if (log.m_strKeyword == "4")
                {
                    Tag.m_strKeyword = InsertLog.LangStrings.Str_EventEtc;
                    nItemIndex = 2;
                }
            }
            else
            {
                int nItemId = 0;
                // In menu-item mode a non-numeric keyword ends the update, so the list is not
                // touched.
                bool bRet = Int32.TryParse(log.m_strKeyword, out nItemId);
                if (bRet == false) return;

                if (bRet == true && m_DataCenter.SysInfo.m_dicConfirmTypeItem.ContainsKey((uint)nItemId))
                {
                    Tag.m_strKeyword = m_DataCenter.SysInfo.m_dicConfirmTypeItem[(uint)nItemId];

                    // The combo index is the entry's position in the dictionary's enumeration
                    // order, counting up to the first entry whose text matches: with entries
                    // {3:"A", 7:"B", 9:"C"} and keyword "7", the keyword becomes "B" and the index
                    // 1.
                    foreach (var v in m_DataCenter.SysInfo.m_dicConfirmTypeItem)
                    {
                        if (v.Value == Tag.m_strKeyword) break;
                        nItemIndex++;
                    }
                }
            }


            bool bUpdated = false;
            if (EventList.SelectedTag != null && (EventList.SelectedTag).GetType() == typeof(CommonCustomControlLib.CustomControls.Event.EventLogTagObj))
            {
                CommonCustomControlLib.CustomControls.Event.EventLogTagObj currentTag =
                    (CommonCustomControlLib.CustomControls.Event.EventLogTagObj)EventList.SelectedTag;

                // The detail panel is refreshed only when the notice is for the log currently
                // selected in this list.
                if (currentTag.LogUid == log.m_nLogID)
                {
                    m_cbConfirmMsgKind.SelectedIndex = nItemIndex;
                    m_lbStatusText.Text = InsertLog.LangStrings.Str_Confirmed;
                    // Turns literal backslash-r-backslash-n sequences in the stored description
                    // into real line breaks.
                    m_txtConfirmMsg.Text = log.m_strDescription.Replace(@"\r\n", "\r\n");
                    m_lbUserNameText.Text = log.m_strUser;
                }

                // For a selected log whose status is REPLY, the list row is updated but the
                // confirm counters and tree text are left alone.
                if (currentTag.CurrentLog.m_nStatus == CONFIRM_STATUS.REPLY)
                {
                    EventList.Update((DataListViewEx.DataListViewExInterface)Tag);
                    return;
                }
                else bUpdated = EventList.Update((DataListViewEx.DataListViewExInterface)Tag);
            }
            else
            {
                bUpdated = EventList.Update((DataListViewEx.DataListViewExInterface)Tag);
            }

            // Counters are updated only when Update reports a change and the tag's confirm count,
            // read after Update, is 1; the list's Name decides whether the live counters or the
            // search counters change.
            if (bUpdated == true && Tag.nConfirmCount == 1
                && EventList.Name == "m_LiveEventListView")
            {
                CommonLib.Control.EventInfo evtInfo = m_DataCenter.EvtTable.Get(Tag.m_nType);

                if (evtInfo != null)
                    m_LogManager.m_EvtCount.UpdtaeConfirmCount(Tag.m_nType, evtInfo.m_nUnitType);

                m_LogManager.SetEventTypeTreeText(new List<CommonLib.Control.Log>() { log });
            }
            else if (bUpdated == true && Tag.nConfirmCount == 1
                && EventList.Name == "m_EventSearchListView")
            {
                CommonLib.Control.EventInfo evtInfo = m_DataCenter.EvtTable.Get(Tag.m_nType);

                if (evtInfo != null)
                    this.SearchEvtCount.UpdtaeConfirmCount(Tag.m_nType, evtInfo.m_nUnitType);

                SetEventTypeTreeText();
            }
        }

        /// <summary>
        /// Disabling always turns off the zoom and goto controls; enabling turns them on only when
        /// a tile is selected, otherwise they keep their current state.
        /// </summary>
        public void PlayBackUIEnable(bool bEnable)
        {
            if (m_btnGoto.InvokeRequired)
            {
                DelePlayBackUIEnable dele = new DelePlayBackUIEnable(PlayBackUIEnable);
                this.Invoke(dele, bEnable);
                return;
            }

            if (bEnable == false)
            {
                m_btnZoomBackToBasic.Enabled = false;
                m_btnZoomIn.Enabled = false;
                m_btnZoomOut.Enabled = false;
                m_btnGoto.Enabled = false;
                m_GotoTimePicker.Enabled = false;
            }
            else
            {
                CommonLib.Control.TileStatus tStatus = m_xScreen.GetSelectedTileStatus();

                if (tStatus != null)
                {
                    m_btnZoomBackToBasic.Enabled = true;
                    m_btnZoomIn.Enabled = true;
                    m_btnZoomOut.Enabled = true;
                    m_btnGoto.Enabled = true;
                    m_GotoTimePicker.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Shows a top-most, modeless search-failure popup: type 0 asks for a shorter search
        /// period, any other value reports that nothing is selected. Each call creates a new form
        /// and replaces the reference in m_SearchFailPopup.
        /// </summary>
        public void ShowMessagePopUp(int type)
        {
            if (InvokeRequired)
            {
                Dele_Integer dele = new Dele_Integer(ShowMessagePopUp);
                this.Invoke(dele, type);
                return;
            }

            Screen ParentScreen = Screen.FromControl(this);
            if (type == 0)
            {
                m_SearchFailPopup = new OneBtnForm(m_CommonLanguage.GetText("IDS_CMS_SEARCH_FAIL"), MSG_IMAGE_TYPE.INFORMATION, ParentScreen, this);
                m_SearchFailPopup.MessageText = m_CommonLanguage.GetText("IDS_CMS_SEARCH_PERIOD_REDUCE");
            }
            else
            {
                m_SearchFailPopup = new OneBtnForm(m_CommonLanguage.GetText("IDS_CMS_SEARCH_FAIL"), MSG_IMAGE_TYPE.INFORMATION, ParentScreen, this);
                m_SearchFailPopup.MessageText = m_CommonLanguage.GetText("IDS_CMS_MSG_NOITEM_SELECT");
            }
            m_SearchFailPopup.TopMost = true;
            m_SearchFailPopup.Show();
        }


        /// <summary>
        /// Saves list layout to the EVENT_VIEWER section, keyed by each column's header tag.
        /// </summary>
        void StoreUIWidths()
        {
            int iColCnt = m_EventSearchListView.GetColumnCount();
            for (int iCol = 0; iCol < iColCnt; ++iCol)
            {
                CommonLib.UI_INI_CONFIG.SetIniValue("EVENT_VIEWER",
                    m_EventSearchListView.GetColumnHeaderTag(iCol),
                    m_EventSearchListView.GetColumnWidth(iCol).ToString());
            }
            // The live-list loop reuses the search list's column count, so it writes as many live
            // columns as the search list has.
            for (int iCol = 0; iCol < iColCnt; ++iCol)
            {
                CommonLib.UI_INI_CONFIG.SetIniValue("EVENT_VIEWER",
                    m_LiveEventListView.GetColumnHeaderTag(iCol),
                    m_LiveEventListView.GetColumnWidth(iCol).ToString());
            }

            CommonLib.UI_INI_CONFIG.SetIniValue("EVENT_VIEWER", "SEARCH_LIST_HEIGHT", m_EventSearchListView.ItemHeight.ToString());
            CommonLib.UI_INI_CONFIG.SetIniValue("EVENT_VIEWER", "SEARCH_LIST_FONT_SIZE", m_EventSearchListView.FontSize.ToString());

            CommonLib.UI_INI_CONFIG.SetIniValue("EVENT_VIEWER", "LIVE_LIST_HEIGHT", m_LiveEventListView.ItemHeight.ToString());
            CommonLib.UI_INI_CONFIG.SetIniValue("EVENT_VIEWER", "LIVE_LIST_FONT_SIZE", m_LiveEventListView.FontSize.ToString());

            // The thumbnail toggle is stored as "1" or "0".
            CommonLib.UI_INI_CONFIG.SetIniValue("EVENT_VIEWER", "THUMBNAIL_BUTTONTOGGLED", (m_btnThumbnailList.ButtonToggled ? "1" : "0"));
        }


        /// <summary>
        /// Handles a show-viewer response; only a hide for this manager leads to teardown, and 0 is
        /// returned in every case.
        /// </summary>
        public int Res_ShowViewer(RequestObj ResObj)
        {
            // CMS(C#) 패치 다운로드 및 압축 풀기 진행시 예외처리.
            if (ResObj.m_nResCode == RES_CODE.CMS_UPDATING_NOT_DISPLAY || ((CommonLib.Control.ShowViewer)ResObj.m_lstData[0]).m_bShow)
                return 0;

            // The teardown order matters: helper forms and sequential playback are released first,
            // the layout and preset are saved, the message thread is stopped, all tiles are
            // closed, and authority is released after a short pause.
            if (((CommonLib.Control.ShowViewer)ResObj.m_lstData[0]).m_nManType == CommonLib.MAN_TYPE.EVT_VIEW_MAN)
            {
                if (m_frmSave != null)
                {
                    m_frmSave.Release();
                    m_frmSave.Close();
                    m_frmSave.Dispose();
                    m_frmSave = null;
                }
                if (m_seqPlayBack != null)
                {
                    m_seqPlayBack.Release();
                    m_seqPlayBack = null;
                }

                if (m_DbMan != null)
                    m_DbMan.Dispose();

                StoreUIWidths();
                IsClosed = true;

                EvtSearchPanel_savePreset(1, false);

                StopMsgThread();
                m_xScreen.bParentFormClosing = true;
                m_xScreen.MediaClose_AllTiles(false);

                Thread.Sleep(100);
                // Authority is released only if a parent id is held, and the id is cleared so it
                // is not released twice.
                if (m_nAlreadyGetPid != Guid.Empty)
                {
                    Request_Authority(m_nAlreadyGetPid, false);
                    m_nAlreadyGetPid = Guid.Empty;
                }

                if (m_LogManager != null) m_LogManager.Close();

                // Removing a freshly created delegate works because delegate equality compares
                // target and method; the handlers are detached before the calendar forms are
                // closed and set to null.
                CalForm.m_calendar.CalendarEvent -= new EventHandler(m_calendar_CalendarEvent);
                EndCalForm.m_calendar.CalendarEvent -= new EventHandler(EndCalendarEvent);

                CalForm.Close();
                CalForm.Dispose();
                CalForm = null;

                EndCalForm.Close();
                EndCalForm.Dispose();
                EndCalForm = null;

                if (m_frmLogQueryResultOver != null)
                {
                    m_frmLogQueryResultOver.Close();
                    m_frmLogQueryResultOver.Dispose();
                    m_frmLogQueryResultOver = null;
                }

                if (m_frmEventLogBackup != null)
                {
                    m_frmEventLogBackup.ReleaseEventLogBackup();
                    m_frmEventLogBackup.Close();
                    m_frmEventLogBackup.Dispose();
                    m_frmEventLogBackup = null;
                }

                if (m_csvWriter != null)
                {
                    m_csvWriter.Flush();
                    m_csvWriter.Close();
                    m_csvWriter.Dispose();
                    m_csvWriter = null;
                }

                EventMenu.ControlEvent -= new CommonMenuControlLib.CommonUpperViewMenu.EventHandler(ViewMenu_ControlEvent);
                EventMenu.UiLockEvent -= new CommonMenuControlLib.CommonUpperViewMenu.EventHandler(MenuLock_Event);
                m_LiveSideMenu.EvtSearchPanel.ShowCalendarEvent -= new System.EventHandler(EvtSearchPanel_ShowCalendarEvent);

                m_xScreen.OnNotifyPlaybackTime -= new NotifyPlaybackTime(m_xScreen_OnNotifyPlaybackTime);
                m_xScreen.OnNotifyMenuFunction -= new NotifyMenuFunction(m_xScreen_OnNotifyMenuFunction);
                m_xScreen.OnNotifySelectedTileStatus -= new NotifySelectedTile(m_xScreen_OnNotifySelectedTileStatus);

                m_LiveSideMenu.m_EvtTypeScrollTree.treeView.AfterCheck -= new TreeViewEventHandler(treeView_AfterCheck);

                SystemEvents.DisplaySettingsChanged -= new System.EventHandler(SystemEvents_DisplaySettingsChanged);

                // m_MediaCloseHandle is shared with other threads, so it is closed under _handleLock.
                lock (_handleLock)
                {
                    if (m_MediaCloseHandle != null)
                    {
                        m_MediaCloseHandle.Close();
                        m_MediaCloseHandle.Dispose();
                        m_MediaCloseHandle = null;
                    }                   
                }

                // The popup is closed only while its window state is Normal.
                if (m_SearchFailPopup != null && m_SearchFailPopup.WindowState == FormWindowState.Normal)
                {
                    m_SearchFailPopup.Close();
                }

                if (m_winGoogleControl != null) m_winGoogleControl.Release();

                m_lstKeywordList.Clear();

                // Detaches the timeline and tile playback callbacks, and the context menus are
                // emptied after them.
                PlayerTimeLine.TimeLineCtrl.DeleAddCurTimeSelectedItemEventHander -= new CommonCustomControlLib.TimeLineControl.AddCurTimeSelectedItemEventHander(setCurTimeSelectedItem);
                m_xScreen.DeleTilePlayBackCtrl -= new XScreen.ReqTilePlaybackCtrl(PlaybackCtrl);

                this.m_ContextMenu.Items.Clear();
                this.m_ContextMenuEventPreset.Items.Clear();

            }
            return 0;
        }

    }
}
