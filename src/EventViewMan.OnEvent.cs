/*
 * Routes incoming event notifications for the event viewer form to its child parts and handles the
 * form's calendar, zoom, confirm and layout controls. OnEvent drops events once the form is
 * closing or closed. Otherwise it forwards each event to the screen control, optionally logs it,
 * and passes thumbnail-related events to the thumbnail list. A second switch then updates the
 * side-menu trees, the login state, the list of added UIDs and the event tables. Database-update
 * events also go through Evt_UpdateObject, which copies date, time, caption and language settings
 * from the system info. The event-table handlers re-invoke themselves on the UI thread before
 * touching controls.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using CommonLib;
using CommonLib.Control;
using IManager = CommonLib.IManager;
using CommonModuleLib;
using CommonMenuControlLib;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib.Channels;

using XScreenCtrl;
using CommonMessageForms;
using ReportLib;
using System.Linq;
using DllGoogleMapViewerMan;

namespace DllEventViewMan
{
    //########################################################################################
    //						   COMPONENT
    //########################################################################################
    public partial class EventViewMan : DockingCustomForm
    {
        //########################################################################################
        //						   Function for MaganerBase
        //########################################################################################
        private int Evt_UpdateObject(EventObj EvtObj)
        {
            // The settings come from the data center's current SystemInfo, not from the event
            // payload. If that is null, nothing below runs, including tree notification and
            // logging, and the method still returns 0.
            SystemInfo sys = m_DataCenter.SysInfo;

            if (sys != null)
            {
                // Both list views get the format codes on every call, before any sub-command
                // check, so any database-update event refreshes them.
                m_LiveEventListView.DateFormatType = sys.m_nDateFormat;
                m_LiveEventListView.TimeFormatType = sys.m_nTimeFormat;

                m_EventSearchListView.DateFormatType = sys.m_nDateFormat;
                m_EventSearchListView.TimeFormatType = sys.m_nTimeFormat;

                GetUnCheckDeviceID(m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes);

                //	notify change to tree
                NotifyToTree(EvtObj);

                //	logging event
                m_LogManager.OnEvent(EvtObj);

                // Only ON_Update_DB_Command events reach the sub-command branches; every other
                // command stops after logging.
                if (EvtObj.m_nCommand == EVENT_TYPE.ON_Update_DB_Command)
                {
                    if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.ON_UPDATE_UI)
                    {
                        if (EvtObj.m_lstData.Count > 0)
                        {
                            // This is an exact type match, so the caption, format and language
                            // sync runs only when the first payload item is a SystemInfo itself.
                            if (EvtObj.m_lstData[0].GetType() == typeof(SystemInfo))
                            {
                                #region Manager Setting
                                #region caption setting
                                if (sys != null)
                                {
                                    // The flag is turned into 0 or 1 so it can be compared with
                                    // the int field. For example, a true flag with a field of 0
                                    // gives val 1, which differs, so the field becomes 1 and the
                                    // camera combo is rebuilt.
                                    int val = sys.m_bViewCamName2 == true ? 1 : 0;
                                    if (val != m_nViewCameraNameOfDevice)
                                    {
                                        m_nViewCameraNameOfDevice = (sys.m_bViewCamName2 == true ? 1 : 0);
                                        UpdateCameraCombo();

                                        // The device label is refreshed only when the combo has
                                        // items; an empty combo keeps the previous label text.
                                        if (m_cbLinkedCamera.Count > 0)
                                        {
                                            m_lbDeviceInfoText.Text = m_cbLinkedCamera.GetItemText(m_cbLinkedCamera.SelectedIndex);
                                        }
                                    }
                                    #endregion

                                    // Only the cached fields change here; the list views already
                                    // received the new codes at the top of the method.
                                    if (m_nDateFormat != sys.m_nDateFormat ||
                                       m_nTimeFormat != sys.m_nTimeFormat)
                                    {
                                        m_nDateFormat = sys.m_nDateFormat;
                                        m_nTimeFormat = sys.m_nTimeFormat;
                                    }

                                    // SetComponentLanguage runs only when the language code
                                    // actually changes, so repeated UI updates with the same
                                    // language do not re-apply the texts.
                                    if (m_nCurLanguageType != sys.m_nLanguage)
                                    {
                                        m_nCurLanguageType = sys.m_nLanguage;
                                        SetComponentLanguage();
                                    }
                                }

                                #endregion

                                // The event menu sees the update only for SystemInfo payloads
                                // inside the update-UI branch.
                                EventMenu.OnEvent(EvtObj);
                            }
                        }


                    }
                    else if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.ON_ALL_LIVEMEDIA_CLOSE)
                    {
                        // The menu is notified before permissions are re-evaluated for the
                        // close-all-live-media case.
                        EventMenu.OnEvent(EvtObj);
                        Evt_CheckPermission(EvtObj);
                    }
                    else if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.ON_CONFIRM)
                    {
                        // The added UIDs are set first, then the check state is written back to
                        // the device, sensor, alarm and POS trees.
                        SetAddedUID();
                        SetCurrentDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, TREE_TYPE.DEVICE);
                        SetCurrentDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, TREE_TYPE.SENSOR);
                        SetCurrentDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, TREE_TYPE.ALARM);
                        SetCurrentDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomPosTreeview.treeView.Nodes, TREE_TYPE.EPOS);
                    }                    
                }
            }

            return 0;
        }

        //	this function is ONLY FOR EVENT TYPE!!
        //	event manager has many tables.
        //	recieving a event, that needs pointer of event manager
        //	CAUTION : DO NOT call customEvent() in this function
        public override int OnEvent(EventObj EvtObj)
        {
            // Once the form is disposing, disposed or closed, the event is dropped without
            // reaching the screen, the log or any switch below.
            if (this.Disposing || this.IsDisposed || this.IsClosed)
            {
                return 0;            
            }

            // The screen control receives every accepted event first, before logging and routing.
            this.m_xScreen.OnEvent(EvtObj);

            // Evt_Logging runs only while the event-viewer permission flag is set.
            if (m_bEventViewerAuth)
            {
                Evt_Logging(EvtObj);
            }

            // This first switch only feeds the thumbnail list. Message and database-update events
            // always go to it. Live-media events go only when the thumbnail toggle is on and the
            // media has finished opening. Playback search results go only when the toggle is on.
            switch (EvtObj.m_nCommand)
            {
                case EVENT_TYPE.ON_MESSAGE:
                case EVENT_TYPE.ON_Update_DB_Command:
                    this.m_ThumbnailList.OnEvent(EvtObj);
                    break;
                case EVENT_TYPE.ON_LIVE_MEDIA:
                    if (this.m_btnThumbnailList.ButtonToggled == true)
                    {
                        if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.ON_MEDIA_OPEN_COMPLETE)
                        {
                            this.m_ThumbnailList.OnEvent(EvtObj);
                        }
                    }
                    break;
                case EVENT_TYPE.ON_PLAYBACK_SEARCH_RESULT:
                    if (this.m_btnThumbnailList.ButtonToggled == true)
                    {
                        this.m_ThumbnailList.OnEvent(EvtObj);
                    }

                    break;
            }

            // The command is matched again here, independently of the switch above, so a
            // database-update event is handled by both switches.
            switch (EvtObj.m_nCommand)
            {
                case EVENT_TYPE.ON_MESSAGE:
                    NotifyToTree(EvtObj);
                    break;
                case EVENT_TYPE.ON_REPORT:  // Report
                    NotifyToTree(EvtObj);

					// isSearchChannel is true when any payload item is a BaseUnit of bookmark,
					// auto-backup or manual-backup type. When it is true, NVR child expansion is
					// switched off for the whole payload.
					bool isSearchChannel = EvtObj.m_lstData.Exists((obj) =>
					{
						BaseUnit channel = obj as BaseUnit;
						if (channel != null)
						{
							if (channel.ChannelType == NET_DEVICE_TYPE.BOOKMARK ||
								channel.ChannelType == NET_DEVICE_TYPE.AUTO_BACKUP ||
								channel.ChannelType == NET_DEVICE_TYPE.MANUAL_BACKUP)
								return true;
						}
						return false;
					});

					// Each BaseUnit's Uuid string is added to m_listAddUID at most once. For
					// example, payload [NVR A] with children B and C adds A, B and C, while
					// payload [NVR A, bookmark X] adds only A and X.
					for (int i = 0; i < EvtObj.m_lstData.Count; i++)
					{
						BaseUnit channel = EvtObj.m_lstData[i] as BaseUnit;

						if (channel != null)
						{
                            if (!this.m_listAddUID.Contains(channel.Uuid.ToString()))
							{
                                this.m_listAddUID.Add(channel.Uuid.ToString());

								// Children are expanded only when the NVR's own UUID was newly
								// added. If the NVR was already listed, its children are not
								// rechecked.
								if (channel.ChannelType == NET_DEVICE_TYPE.NVR && !isSearchChannel)
								{
                                    List<BaseUnit> listChilds = this.m_DataCenter.GetChannelsByParentUuid(channel.Uuid);
									foreach (BaseUnit uuid in listChilds)
									{
                                        if (!this.m_listAddUID.Contains(uuid.Uuid.ToString()))
										{
                                            this.m_listAddUID.Add(uuid.Uuid.ToString());
										}
									}
								}
							}
						}
					}

					// After the UID list changes, check status is read from the device, sensor and
					// alarm trees; the POS tree is not read on this path.
					GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, TREE_TYPE.DEVICE);
					GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, TREE_TYPE.SENSOR);
					GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, TREE_TYPE.ALARM);
					break;
                case EVENT_TYPE.ON_LIVE_ONVIF_SEARCH:
                    NotifyToTree(EvtObj);
                    break;
                // The login order is: notify the tree, log in, reset selection in three trees,
                // check permissions, then notify the menu.
                case EVENT_TYPE.ON_BTN_EVENT: // LogIn
                    NotifyToTree(EvtObj);
                    Evt_LogIn(EvtObj);
                    InitDeviceSelectionNode(this.m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes);
                    InitDeviceSelectionNode(this.m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes);
                    InitDeviceSelectionNode(this.m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes);
                    Evt_CheckPermission(EvtObj);
                    this.EventMenu.OnEvent(EvtObj);
                    // Presets load only until m_bLogSearchFirstClick is set. Preset -1 is tried
                    // first, and preset 0 is still loaded in the same pass. If the -1 load returns
                    // true, the flag is set and later logins skip both loads; otherwise both are
                    // retried at the next login.
                    if (!m_bLogSearchFirstClick)
                    {
                        bool bIsCurrentPreset = this.EvtSearchPanel_loadPreset(-1, true);

                        if (bIsCurrentPreset)
                        {
                            m_bLogSearchFirstClick = true;
                        }

                        this.EvtSearchPanel_loadPreset(0, true);
                    }
                    break;
                case EVENT_TYPE.ON_LOGOUT:  // LogOut
                    // Logout only clears the login-state flag; trees and lists are not touched
                    // here.
                    this.m_bCheckLoginState = false;
                    break;
                case EVENT_TYPE.ON_DATA_NOTIFY: // NOTIFY_DATA
                    NotifyToTree(EvtObj);
                    break;
                case EVENT_TYPE.ON_PTZ:
                    NotifyToTree(EvtObj);
                    break;
                case EVENT_TYPE.ON_SENSOR_STATUS_NOTIFY:
                case EVENT_TYPE.ON_ALARM_STATUS_NOTIFY:
                    NotifyToTree(EvtObj);
                    break;
                case EVENT_TYPE.ON_Update_DB_Command:
                    // Tree check status is read before SetAddedUID and Evt_UpdateObject run. The
                    // confirm branch inside Evt_UpdateObject later writes the status back.
                    GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, TREE_TYPE.DEVICE);
                    GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, TREE_TYPE.SENSOR);
                    GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, TREE_TYPE.ALARM);

                    if (EvtObj.m_lstData.Count > 0)
                    {
                        // The payload-taking SetAddedUID overload is called only when the first
                        // item is exactly a SiteTableInfo.
                        if (EvtObj.m_lstData[0].GetType() == typeof(SiteTableInfo))
                        {
                            SetAddedUID(EvtObj);
                        }
                    }

                    Evt_UpdateObject(EvtObj);

                    // The map control receives the update only once it exists.
                    if (this.m_winGoogleControl != null)
                    {
                        this.m_winGoogleControl.OnEvent(EvtObj);
                    }

                    if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.ON_CONFIRM)
                    {
                        Predicate<SiteTableInfo.ChannelAssignInfo> predicate = null;

                        // On confirm, the first payload item is expected to be a SiteTableInfo; an
                        // empty list or another type makes this index or cast throw.
                        SiteTableInfo info = (SiteTableInfo)EvtObj.m_lstData[0];
                        TileStatus ts = this.m_xScreen.GetSelectedTileStatus();
                        if (ts != null)
                        {
                            if (info.Operation == SiteTableInfo.OPERATION.UPDATE)
                            {
                                List<SiteTableInfo.ChannelAssignInfo> assign_list = info.ChannelNodeList;

                                if (predicate == null)
                                {
                                    // The predicate matches assignments whose channel node GUID
                                    // equals the camera UUID of the selected tile.
                                    predicate = ch => ch.ChannelNodeGuid == ts.m_CamUuid;
                                }

                                List<SiteTableInfo.ChannelAssignInfo> exist_list = assign_list.FindAll(predicate);

                                // If the selected tile's camera appears in the updated
                                // assignments, playback is deactivated, all tiles are closed, and
                                // authority is requested for that tile's device with false.
                                if (exist_list != null && exist_list.Count > 0)
                                {
                                    this.m_xScreen.SetSelecteTilePlaybackActivate(false);
                                    this.m_xScreen.MediaClose_AllTiles(false);
                                    this.Request_Authority(ts.m_DeviceUuid, false);
                                }
                            }
                        }
                    }
                    break;
                case EVENT_TYPE.ON_BTN_EVENT_PLAYBACK:
                    NotifyToTree(EvtObj);
                    // The playback button path reads the check state of three trees, recomputes
                    // the added UIDs, then restores the state into four trees, including POS.
                    GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, TREE_TYPE.DEVICE);
                    GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, TREE_TYPE.SENSOR);
                    GetDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, TREE_TYPE.ALARM);

                    SetAddedUID();
                    SetCurrentDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, TREE_TYPE.DEVICE);
                    SetCurrentDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, TREE_TYPE.SENSOR);
                    SetCurrentDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, TREE_TYPE.ALARM);
                    SetCurrentDeviceTreeCheckStatus(this.m_LiveSideMenu.CustomPosTreeview.treeView.Nodes, TREE_TYPE.EPOS);
                    break;
                case EVENT_TYPE.ON_CHANGED_EVENT_TABLE:
                    ChangedEventTable(EvtObj);
                    break;
                case EVENT_TYPE.ON_ADD_EVENT_TABLE:
                    AddEventTable(EvtObj);
                    break;
                case EVENT_TYPE.ON_DELETE_EVENT_TABLE:
                    DeleteEventTable(EvtObj);
                    break;
                case EVENT_TYPE.ON_CHANGE_MEDIAGATEWAY:
                    Evt_ChangeMediaGateway(EvtObj);
                    break;
            }

            return 0;
        }

        private void Evt_ChangeMediaGateway(EventObj evtObj)
        {
            // Returns quietly when the payload is empty, when the first item is not a
            // ChangeMediagatewayInfo, or when no tile is selected.
            if (evtObj.m_lstData.Count == 0)
            {
                return;
            }

            ChangeMediagatewayInfo info = evtObj.m_lstData[0] as ChangeMediagatewayInfo;

            if (info == null)
            {
                return;
            }

            TileStatus ts = this.m_xScreen.GetSelectedTileStatus();
            if (ts == null)
            {
                return;
            }

            // Only a selected tile with open media is considered. The first device whose UUID
            // matches closes that media and returns, so at most one close happens per event.
            if (ts.m_bMediaOpen)
            {
                for (int i = 0; i < info.ltDevice.Count; i++)
                {
                    if (ts.m_DeviceUuid == info.ltDevice[i].m_DeviceUuid)
                    {
                        MediaCloseByUser(true);

                        return;
                    }
                }
            }
        }

        //	update event type list
        public int AddEventTable(EventObj EvtObj)
        {
            // When called from a thread other than the event-type tree's, the method calls itself
            // through Invoke and returns 0; the actual work happens in that nested UI-thread call.
            if (this.m_LiveSideMenu.m_EvtTypeScrollTree.InvokeRequired)
            {
                IManager.DeleOnEvent d = new IManager.DeleOnEvent(AddEventTable);
                this.Invoke(d, new object[] { EvtObj });
                return 0;
            }

            // 이벤트 테이블 정보 리프레쉬
            CommonCustomControlLib.Class.EventType.InsertCustomTreeNode(ref this.m_LiveSideMenu.m_EvtTypeScrollTree);
            // The tree and its texts are refreshed even when the payload is empty; only the
            // per-event additions need a payload.
            this.m_LogManager.UpdateEventTypeTreeText();

            // 이벤트 테이블에 포함된 각각의 이벤트 정보를 추가
            if (EvtObj.m_lstData.Count == 0)
            {
                return 0;
            }

            // This is an exact type match; each EventInfo in the table is handed to the log
            // manager one by one.
            if (EvtObj.m_lstData[0].GetType() == typeof(EventTable))
            {
                EventTable ev_Table = (EventTable)EvtObj.m_lstData[0];
                List<EventInfo> ev_list = ev_Table.GetList();
                foreach (EventInfo ev in ev_list)
                {
                    this.m_LogManager.AddEventTableInfo(ev);
                }
            }

            return 0;
        }

        //	update event type list
        public int DeleteEventTable(EventObj EvtObj)
        {
            // Uses the same thread hand-off as AddEventTable, so the removal runs only on the
            // tree's thread.
            if (this.m_LiveSideMenu.m_EvtTypeScrollTree.InvokeRequired)
            {
                IManager.DeleOnEvent d = new IManager.DeleOnEvent(DeleteEventTable);
                this.Invoke(d, new object[] { EvtObj });
                return 0;
            }

            // 이벤트 테이블 정보 리프레쉬
            CommonCustomControlLib.Class.EventType.InsertCustomTreeNode(ref this.m_LiveSideMenu.m_EvtTypeScrollTree);
            this.m_LogManager.UpdateEventTypeTreeText();

            // 이벤트 테이블에 포함된 각각의 이벤트 정보를 삭제
            if (EvtObj.m_lstData.Count == 0)
            {
                return 0;
            }

            // Each EventInfo of an exact EventTable payload is removed from the log manager; other
            // payload types only get the refresh above.
            if (EvtObj.m_lstData[0].GetType() == typeof(EventTable))
            {
                EventTable ev_Table = (EventTable)EvtObj.m_lstData[0];
                List<EventInfo> ev_list = ev_Table.GetList();
                foreach (EventInfo ev in ev_list)
                {
                    this.m_LogManager.DeleteEventTableInfo(ev);
                }
            }

            return 0;
        }

        public int ChangedEventTable(EventObj EvtObj)
        {
            // Unlike the add and delete handlers, this one checks the form's own InvokeRequired.
            if (this.InvokeRequired)
            {
                IManager.DeleOnEvent d = new IManager.DeleOnEvent(ChangedEventTable);
                this.Invoke(d, new object[] { EvtObj });
                return 0;
            }

            // On the realtime tab, the existing tree texts are updated. Otherwise they are
            // re-initialised and then set again through SetEventTypeTreeText.
            if (this.m_bSeclectedRealtimeTab == true)
            {
                m_LogManager.UpdateEventTypeTreeText();
            }
            else
            {
                m_LogManager.InitEventTypeTreeText();
                this.SetEventTypeTreeText();
            }

            return 0;
        }

        public override int OnEventEx(EventObj EvtObj, List<MAN_TYPE> lstManType)
        {
            // For each manager type in the list, the matching input sink receives the event; types
            // without a sink are skipped. A type listed twice gets the event twice, and an empty
            // list does nothing. The method always returns 0.
            IManager.IManInputSink com = null;
            foreach (MAN_TYPE man in lstManType)
            {
                com = GetInputSink(man);

                if (com != null)
                {
                    com.OnEvent(EvtObj);
                }
            }

            return 0;
        }

        //########################################################################################
        //			Calendar EVENT
        //########################################################################################
        private void EndCalendarEvent(object sender, EventArgs e)
        {
            // sender carries the picked value; it is cast to string and set as the search end
            // time, so a non-string sender throws.
            m_LiveSideMenu.EvtSearchPanel.SetEndTimeCalendar((string)(sender));
        }


        private void m_calendar_CalendarEvent(object sender, EventArgs e)
        {
            // This is the start-time counterpart of EndCalendarEvent, with the same string cast on
            // sender.
            m_LiveSideMenu.EvtSearchPanel.SetStartTimeCalendar((string)(sender));
        }

        //########################################################################################
        //			Zoom EVENT
        //########################################################################################
        private void ZoomInBt_Click(object sender, EventArgs e)
        {
            SetZoomValue(true);
        }
        private void ZoomOutBt_Click(object sender, EventArgs e)
        {
            SetZoomValue(false);
        }

        public void SetZoomValue(bool bIsZoomIn)
        {
            // Without a selected tile nothing changes, including the tooltips.
            TileStatus ts = null;

            ts = m_xScreen.GetSelectedTileStatus();

            if (ts != null)
            {
                // The next ratio is derived from the tile's current digital-zoom ratio and the
                // direction. It is passed by ref, so the tooltips show the value as it stands
                // after SetDigitalZoom_SelectedTile.
                float fZoomValue = CommonFunction.GetZoomValue(ts.m_fDzRatio, bIsZoomIn);

                this.m_xScreen.SetDigitalZoom_SelectedTile(true, false, ref fZoomValue);

                //	set tooltip text
                m_btnZoomIn.ToolTipText = String.Format("[{0}] {1} {2:0.0}",
                    m_CommonLanguage.GetText("IDS_CMS_SCREEN_ZOOMIN"),
                    m_CommonLanguage.GetText("IDS_CMS_SCRREN_NOWPECENT"),
               fZoomValue);
                // Both buttons show the same current ratio with one decimal, for example 1.5 shown
                // as "1.5".
                m_btnZoomOut.ToolTipText = String.Format("[{0}] {1} {2:0.0}",
                    m_CommonLanguage.GetText("IDS_CMS_SCREEN_ZOOMOUT"),
                   m_CommonLanguage.GetText("IDS_CMS_SCRREN_NOWPECENT"),
                    fZoomValue);
            }
        }

        private void ZoomBackToBasicBt_Click(object sender, EventArgs e)
        {
            // Passing false resets the zoom. The tooltips are then fixed at 1.0 instead of reading
            // fZoomValue back.
            float fZoomValue = 0;
            this.m_xScreen.SetDigitalZoom_SelectedTile(false, false, ref fZoomValue);

            //	set tooltip text
            m_btnZoomIn.ToolTipText = String.Format("[{0}] {1} {2:0.0}",
                m_CommonLanguage.GetText("IDS_CMS_SCREEN_ZOOMIN"),
               m_CommonLanguage.GetText("IDS_CMS_SCRREN_NOWPECENT"),
           1f);
            m_btnZoomOut.ToolTipText = String.Format("[{0}] {1} {2:0.0}",
                m_CommonLanguage.GetText("IDS_CMS_SCREEN_ZOOMOUT"),
               m_CommonLanguage.GetText("IDS_CMS_SCRREN_NOWPECENT"),
           1f);
        }

        //########################################################################################
        //			Confirm EVENT
        //########################################################################################
        private void m_btConfirm_BtnClick(object sender, EventArgs e)
        {
            // WillUpdateLog is used only if a row is selected, in which case it is replaced by a
            // Copy() of that row's CurrentLog instead of the row's own object.
            Log WillUpdateLog = new Log();
            EventLogTagObj tagObj = null;
            bool bSelected = false;

            // The realtime tab flag decides whether the live list or the search list supplies the
            // selected row. The row's tag must be exactly an EventLogTagObj.
            if (m_bSeclectedRealtimeTab)
            {
                if (m_LiveEventListView.GetColumnCount() > 0)
                {
                    if (m_LiveEventListView.SelectedTag != null)
                    {
                        if (m_LiveEventListView.SelectedTag.GetType() == typeof(EventLogTagObj))
                        {
                            tagObj = (EventLogTagObj)m_LiveEventListView.SelectedTag;
                            WillUpdateLog = tagObj.CurrentLog.Copy();
                            bSelected = true;
                        }
                    }
                }
            }
            else  
            {
                if (m_EventSearchListView.GetColumnCount() > 0)
                {
                    if (m_EventSearchListView.SelectedTag != null)
                    {
                        if (m_EventSearchListView.SelectedTag.GetType() == typeof(EventLogTagObj))
                        {
                            tagObj = (EventLogTagObj)m_EventSearchListView.SelectedTag;
                            WillUpdateLog = tagObj.CurrentLog.Copy();
                            bSelected = true;
                        }
                    }
                }
            }

            if (bSelected == false) return;

            // In menu-item mode, the keyword id is found by matching the combo text against the
            // dictionary values. The loop does not stop at a match, so the last match wins, and no
            // match leaves the copied keyword unchanged.
            if (bConfrimMenuItem == true)
            {
                if (m_cbConfirmMsgKind.SelectedIndex >= 0)
                {
                    string sKeyword = m_cbConfirmMsgKind.GetItemText(m_cbConfirmMsgKind.SelectedIndex);

                    foreach (KeyValuePair<uint, string> pair in m_DataCenter.SysInfo.m_dicConfirmTypeItem)
                    {
                        if (pair.Value == sKeyword)
                        {
                            WillUpdateLog.m_nKeyword = pair.Key;
                        }
                    }
                }
            }
            else
            {
                // Otherwise combo indexes 0, 1 and 2 map to the three fixed confirm types; any
                // other index keeps the copied keyword.
                if (m_cbConfirmMsgKind.SelectedIndex == 0) WillUpdateLog.m_nKeyword = (uint)CONFIRM_TYPE.CONFIRM_APPROPRIATED;
                else if (m_cbConfirmMsgKind.SelectedIndex == 1) WillUpdateLog.m_nKeyword = (uint)CONFIRM_TYPE.CONFIRM_INAPPROPRIATED;
                else if (m_cbConfirmMsgKind.SelectedIndex == 2) WillUpdateLog.m_nKeyword = (uint)CONFIRM_TYPE.CONFIRM_CONSIDER;
            }


            // The status, the keyword text from the combo label and the description from the text
            // box overwrite the copy before it is sent.
            WillUpdateLog.m_nStatus = CONFIRM_STATUS.CONFIRMED;
            WillUpdateLog.m_strKeyword = m_cbConfirmMsgKind.lblText.Text;
            WillUpdateLog.m_strDescription = m_txtConfirmMsg.Text;

            // The log update is requested first, then a separate request for the connected
            // event-log notice is sent.
            RequestObj reqObj = new RequestObj(REQ_TYPE.ON_UPDATE_LOG);
            reqObj.m_lstData.Add(WillUpdateLog);

            Request(ref reqObj);

            RequestObj aut = new RequestObj();
            aut.m_nCommand = REQ_TYPE.ON_Get_Connect_Event_Log_Notice;

            Request(ref aut);
        }

        #region Set Control Locaction
        private void InitControlLocation()
        {
            // Off the UI thread, the method re-invokes itself through DelegateSetText and returns,
            // so the layout work runs only on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new DelegateSetText(InitControlLocation));
                return;
            }

            // The page-total label sits CATEGORYSEARCH_CNT pixels below the search list. For
            // example, a list at Y 100 with height 300 puts it at 400 plus that gap, and the
            // number label sits directly to its right.
            this.m_lbListPageTotal.Location = new Point(this.m_lbListPageTotal.Location.X, this.m_EventSearchListView.Location.Y + this.m_EventSearchListView.Height + CATEGORYSEARCH_CNT);
            this.m_lbListPageTotalNumber.Location = new Point(this.m_lbListPageTotal.Location.X + this.m_lbListPageTotal.Width, this.m_lbListPageTotal.Location.Y);

         	this.m_lblEventLocation.Visible = false; 
         	// The event location label is hidden, the timeline is placed 1 pixel below the screen
         	// control, and the map search label and refresh button are hidden.
         	this.PlayerTimeLine.Location = new Point(this.m_xScreen.Location.X, this.m_xScreen.Location.Y + this.m_xScreen.Height + 1);
             this.m_lblGoogleSearch.Visible = false;
             this.m_btnGoogleReFresh.Visible = false;
        }
        #endregion
    }
}
