/*
 * Takes responses and events delivered to the event viewer form and turns them into UI changes.
 * OnResponse routes each response by command to a handler here or to a child control: the side
 * menu, screen, property manager, thumbnail list or map control. Event-alarm responses go through
 * Res_SetEventInfo, which either picks the linked camera for playback or map focus, or rebuilds
 * m_ListAlaramCam and the linked camera combo. Evt_Logging filters each real-time log by event
 * type, by active tab and by checked tree nodes or stored UID lists before passing it to the log
 * manager. Evt_CheckPermission applies a user group's permission bits to the confirm, replay,
 * export and GIS controls. Methods that touch controls first re-enter themselves on the UI thread
 * through Invoke.
 */
namespace DllEventViewMan
{
    using CommonCustomControlLib;
    using CommonCustomControlLib.CustomControls.Event;
    using CommonLib;
    using CommonLib.Channels;
    using CommonLib.Control;
    using IManager = CommonLib.IManager;
    using CommonMenuControlLib;
    using DllGoogleMapViewerMan.Common;
    using ReportLib;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;
    using XScreenCtrl;
    using XmlLib;

    public partial class EventViewMan : DockingCustomForm
    {
        /// <summary>
        /// Called from OnResponse for event-alarm responses whose m_nParam is 3 or 4. It scans
        /// m_lstData for an EventActionTable and a Log, matching exact types only, so subclasses
        /// are ignored. When a list holds several of one type, the last one wins. If no Log is
        /// present, the only effect is the cleared m_ListAlaramCam, and the combo is not refreshed.
        /// </summary>
        public void Res_SetEventInfo(RequestObj ResObj)
        {
            // Invoke runs this same method synchronously on the thread that owns the form and
            // blocks until it returns, so every control access below happens on the UI thread.
            if (base.InvokeRequired)
            {
                Dele_Request method = new Dele_Request(Res_SetEventInfo);
                base.Invoke(method, new object[] { ResObj });
            }
            else
            {
                Log nUID = null;
                EventActionTable eventAction = null;
                // The alarm camera list is rebuilt from scratch for each response, so it reflects
                // only this event.
                this.m_ListAlaramCam.Clear();
                for (int i = 0; i < ResObj.m_lstData.Count; i++)
                {
                    if (ResObj.m_lstData[i].GetType() == typeof(EventActionTable))
                    {
                        eventAction = ResObj.m_lstData[i] as EventActionTable;
                    }
                    else if (ResObj.m_lstData[i].GetType() == typeof(Log))
                    {
                        nUID = ResObj.m_lstData[i] as Log;
                    }
                }
                if (nUID != null)
                {
                    this.m_DataCenter.EvtTable.Get(nUID.m_nType);
                    // The two literal type codes and the intrusion, door, ACS and EPOS classes
                    // resolve their camera through GetLinkedCameraInfo. Every other type takes the
                    // channel-based path in the else branch.
                    if (((nUID.m_nType == 0x1388) || (nUID.m_nType == 0x1389)) || (((EventViewerEventMap.IsIntrusionDetectType(nUID.m_nType) || EventViewerEventMap.IsDoorType(nUID.m_nType)) || EventViewerEventMap.IsAcsType(nUID.m_nType)) || (EventViewerEventMap.IsEposType(nUID.m_nType))))
                    {
                        Guid guid;
                        Guid guid2;
                        // With m_nParam 3, the linked camera is looked up with the final argument
                        // true and the map focuses the log's device against that camera. Otherwise
                        // (param 4) the camera becomes the sequence playback target, and
                        // m_bGetEventAction records that a target is set.
                        if (ResObj.m_nParam == 3)
                        {
                            guid = Guid.Empty;
                            guid2 = Guid.Empty;
                            this.GetLinkedCameraInfo(ref guid, ref guid2, nUID, eventAction, true);
                            this.MoveToGoogleMapIcon(nUID.Uuid, guid);
                        }
                        else
                        {
                            guid2 = Guid.Empty;
                            guid = Guid.Empty;
                            this.GetLinkedCameraInfo(ref guid, ref guid2, nUID, eventAction, false);
                            this.m_seqPlayBack.m_nLinkedCamUID = guid;
                            this.m_seqPlayBack.m_bGetEventAction = true;
                        }
                    }
                    else
                    {
                        // For all other event types, the log's own UUID is resolved to a channel
                        // in the data center. A missing channel skips only the two checks below.
                        BaseUnit channel = this.m_DataCenter.GetChannel(nUID.Uuid);
                        if (channel != null)
                        {
                            // Cameras match through "is", so camera subclasses count too, while
                            // Recorder and Relay must match exactly. A camera both joins the alarm
                            // list and moves the map icon, with its UUID passed as both arguments.
                            if ((channel is Camera) || (channel.GetType() == typeof(Recorder)))
                            {
                                this.m_ListAlaramCam.Add(nUID.Uuid);
                            }
                            if ((channel is Camera) || (channel.GetType() == typeof(Relay)))
                            {
                                this.MoveToGoogleMapIcon(nUID.Uuid, nUID.Uuid);
                            }
                        }
                        // Camera actions from the event action table add further cameras to the
                        // alarm list. An action counts only if its device is assigned to this user
                        // and m_bInstantViewer is 1 or 2. Example: a log from camera A whose
                        // actions name A and B, both with instant viewer 1, gives the list [A, B];
                        // A is not added twice.
                        if (eventAction != null)
                        {
                            for (int j = 0; j < eventAction.m_lstAction.Count; j++)
                            {
                                if (eventAction.m_lstAction[j].GetType() == typeof(EventActionTable.CameraAction))
                                {
                                    EventActionTable.CameraAction action = eventAction.m_lstAction[j] as EventActionTable.CameraAction;
                                    if ((action != null) && this.GetAssignedDevice(action.m_Uuid))
                                    {
                                        if ((action.m_bInstantViewer == 1) || (action.m_bInstantViewer == 2))
                                        {
                                            // For a replay request (m_nParam 4), the playback
                                            // camera is the first matching camera action.
                                            if ((ResObj.m_nParam == 4) && !this.m_seqPlayBack.m_bGetEventAction)
                                            {
                                                this.m_seqPlayBack.m_nLinkedCamUID = action.m_Uuid;
                                                this.m_seqPlayBack.m_bGetEventAction = true;
                                            }
                                            // The Contains check keeps each camera UUID at most
                                            // once, even when the source camera is also listed as
                                            // an action.
                                            if (!this.m_ListAlaramCam.Contains(action.m_Uuid))
                                            {
                                                this.m_ListAlaramCam.Add(action.m_Uuid);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The field itself, not a copy, is passed for name lookup before the combo
                        // is refilled.
                        this.GetLinkedCameraName(this.m_ListAlaramCam);
                        this.SetCamreaCombo(true);
                    }
                }
            }
        }

        /// <summary>
        /// Central dispatcher for all responses to this form. It does nothing while the form is
        /// disposing or disposed and returns 0 in every case. Commands that are not listed fall
        /// through the switch without effect.
        /// </summary>
        public override int OnResponse(RequestObj ResObj)
        {
            if (!base.Disposing && !base.IsDisposed)
            {
                switch (ResObj.m_nCommand)
                {
                    // These commands are accepted but deliberately produce no action here.
                    case REQ_TYPE.RES_CONNECT:
                    case REQ_TYPE.RES_DISCONNECT:
                    case REQ_TYPE.RES_TEST:
                    case REQ_TYPE.RES_ATTACH_CHANNEL:
                    case REQ_TYPE.RES_DETACH_CHANNEL:
                    case REQ_TYPE.RES_STATUS_CHANGED:
                    case REQ_TYPE.RES_IS_VALID_CHANNEL:
                    case REQ_TYPE.RES_USER_ASSIGNED_RESOURCE:
                    case REQ_TYPE.RES_EVENT:
                    case REQ_TYPE.RES_UNASSIGN_EVENT:
                    case REQ_TYPE.RES_UI_EVENT:
                    case REQ_TYPE.RES_GMAPCTRL_EVENT:
                    case REQ_TYPE.RES_OPEN_EDITED_EVENT:
                    case REQ_TYPE.RES_OPEN_OBSERVED_EVENT:
                    case REQ_TYPE.RES_OPEN_BACKUPED_EVENT:
                    case REQ_TYPE.RES_DISPLAY_EVT_SHORTCUT:
                        break;

                    case REQ_TYPE.RES_LOG_QUERY:
                        {
                            LogQuery query2;
                            LogQuery query;
                            // The search button is re-enabled first, whatever the result, so a
                            // failed query does not leave it disabled.
                            this.EnableEventSearchBtn();
                            // On a non-queryable result, m_nPage is moved one step. A right-page
                            // search steps it back unless it is already 0, and any other search
                            // steps it forward. Example: m_nPage 3 with a right-page search
                            // becomes 2, while m_nPage 0 stays 0.
                            if (ResObj.m_nResCode == ResCode.NOT_QUREYABLE)
                            {
                                if (this.m_bRightPageSearch)
                                {
                                    if (this.m_nPage != 0)
                                    {
                                        this.m_nPage--;
                                    }
                                }
                                else
                                {
                                    this.m_nPage++;
                                }
                                // m_lstData[0] is expected to be the LogQuery that produced this
                                // response.
                                query2 = ResObj.m_lstData[0] as LogQuery;
                                // A non-empty backup file name marks the query as coming from the
                                // log backup form. That form, if open, receives the progress value
                                // -3.0. For a normal query that is not a history query, the
                                // display is reset. Both paths show message popup 0.
                                if ((query2.m_strLogBackupFileName != null) && (query2.m_strLogBackupFileName != ""))
                                {
                                    if (this.m_frmEventLogBackup != null)
                                    {
                                        this.m_frmEventLogBackup.SetBackupProcess(-3.0);
                                    }
                                    this.ShowMessagePopUp(0);
                                }
                                else
                                {
                                    if (!query2.m_bHistory)
                                    {
                                        this.InitDisplay(true);
                                    }
                                    this.ShowMessagePopUp(0);
                                }
                            }
                            else
                            {
                                // A successful backup query goes to Res_LogQuery, and a normal
                                // search goes to ReceiveLogResult.
                                query = ResObj.m_lstData[0] as LogQuery;
                                if ((query.m_strLogBackupFileName != null) && (query.m_strLogBackupFileName != ""))
                                {
                                    this.Res_LogQuery(ResObj);
                                }
                                else
                                {
                                    this.ReceiveLogResult(ResObj);
                                }
                            }
                            break;
                        }
                    case REQ_TYPE.RES_GET_INSTANT_PLAYBACK:
                        // Only the event-alarm subcommand is split here: params 3 and 4 go to
                        // Res_SetEventInfo, and any other param goes to Res_InstantPlayBack.
                        // Res_GetObject then runs for every subcommand of this response, after
                        // that split.
                        if (ResObj.m_nSubCommand == SUB_REQ_TYPE.RES_SUB_GET_EVENT_ALARM)
                        {
                            if ((ResObj.m_nParam == 3) || (ResObj.m_nParam == 4))
                            {
                                this.Res_SetEventInfo(ResObj);
                            }
                            else
                            {
                                this.Res_InstantPlayBack(ResObj);
                            }
                        }
                        this.Res_GetObject(ResObj);
                        break;

                    case REQ_TYPE.RES_GET_SYSTEM_INFO:
                        {
                            // The setting comes from the data center's cached SysInfo, and ResObj
                            // itself is not read. m_nViewCameraNameOfDevice becomes 1 when
                            // m_bViewCamName2 is set and 0 otherwise.
                            SystemInfo sysInfo = this.m_DataCenter.SysInfo;
                            this.m_nViewCameraNameOfDevice = sysInfo.m_bViewCamName2 ? 1 : 0;
                            break;
                        }
                    case REQ_TYPE.RES_LOG_SEARCH_BROWSE:
                        this.Res_ShowViewer(ResObj);
                        break;

                    case REQ_TYPE.RES_MEDIA_OPEN:
                        this.Res_MediaOpen(ResObj);
                        break;

                    case REQ_TYPE.RES_MEDIA_CLOSE:
                        this.Res_MediaClose(ResObj);
                        break;

                    case REQ_TYPE.RES_AUTHORITY:
                        this.Res_SearchAuthrority(ResObj);
                        break;

                    // All three tree-event kinds are forwarded unchanged to the live side menu.
                    case REQ_TYPE.RES_DEVICE_TREE_EVENT:
                    case REQ_TYPE.RES_GISMAP_TREE_EVENT:
                    case REQ_TYPE.RES_EVENT_VIEWER_TREE_EVENT:
                        this.m_LiveSideMenu.OnResponse(ResObj);
                        break;

                    case REQ_TYPE.RES_SEARCHING_CALENDAR:
                        this.Res_SearchCalendar(ResObj);
                        break;

                    case REQ_TYPE.RES_SEARCHING_TIMERECORD:
                        this.Res_SearchTimeRecord(ResObj);
                        break;

                    // Both the screen and the property manager receive the same response, screen
                    // first.
                    case REQ_TYPE.RES_MAX_SCREEN_UNIT:
                        this.m_xScreen.OnResponse(ResObj);
                        this.m_PropertyManager.OnResponse(ResObj);
                        break;

                    // The screen is notified on the calling thread. The map control is notified on
                    // the UI thread, with its null check placed inside the delegate so the check
                    // and the call run together there.
                    case REQ_TYPE.RES_TOTAL_GET_LINK_INFO:
                        this.m_xScreen.OnResponse(ResObj);
                        if (!base.InvokeRequired)
                        {
                            if (this.m_winGoogleControl != null)
                            {
                                this.m_winGoogleControl.NotifyResponse(ResObj);
                            }
                        }
                        else
                        {
                            base.Invoke(new Action(() =>
                            {
                                if (this.m_winGoogleControl != null)
                                {
                                    this.m_winGoogleControl.NotifyResponse(ResObj);
                                }
                            }));
                        }
                        break;

                    // m_lstData[0] is passed through an "as" cast, so a non-SearchOverlapTrack
                    // item arrives as null.
                    case REQ_TYPE.EVENT_CM_SEARCH_OVERLAP:
                        this.ReceiveSearchOverlapTrackID(ResObj.m_lstData[0] as SearchOverlapTrack);
                        break;

                    case REQ_TYPE.RES_THUMBNAIL_LIST_OR_PAGE:
                        this.m_ThumbnailList.OnResponse(ResObj);
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Selects every row of the search result list, enables the sequence controls and then
        /// invokes the sequence play button handler directly. Rows are selected before the click so
        /// the handler sees the full selection. The handler is called with a null sender and null
        /// args, so it must not depend on them.
        /// </summary>
        private void StartSeqPlayAfterEventSearch()
        {
            if (base.InvokeRequired)
            {
                DeleBtnUIEnable method = new DeleBtnUIEnable(this.StartSeqPlayAfterEventSearch);
                base.Invoke(method, new object[0]);
            }
            else
            {
                this.m_EventSearchListView.SelectAllRows();
                this.EnableSeqUI();
                this.m_btnSeqPlayCtrl_Click(null, null);
            }
        }

        public bool Search_DeviceInfo(Guid deviceid, ref Recorder dev)
        {
            // Returns true and sets dev only when the channel exists and is exactly a Recorder.
            // Otherwise dev is left untouched and the result is false.
            BaseUnit channel = this.m_DataCenter.GetChannel(deviceid);
            if ((channel != null) && (channel.GetType() == typeof(Recorder)))
            {
                dev = (Recorder)channel;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sets m_bCheckLoginState before scanning the login data. Each User, in list order,
        /// updates the login info image with its name and password. A UserGroup is published to
        /// GMapCommonUtil.CurrentUserGroup only when the GIS viewer licence is active. It always
        /// returns 0.
        /// </summary>
        public int Evt_LogIn(EventObj EvtObj)
        {
            this.m_bCheckLoginState = true;
            foreach (BaseObj obj2 in EvtObj.m_lstData)
            {
                if (obj2.GetType() == typeof(User))
                {
                    User cfg = obj2 as User;
                    if (cfg != null)
                    {
                        this.EventMenu.SetLogInoforImg(true, cfg.Name, cfg.m_strPassword);
                    }
                    continue;
                }
                if (obj2.GetType() == typeof(UserGroup))
                {
                    UserGroup group = obj2 as UserGroup;
                    if ((group != null) && LicenseHandler.CheckActivation(LICENSE_CAP.GIS_VIEWER))
                    {
                        GMapCommonUtil.CurrentUserGroup = group;
                    }
                }
            }
            return 0;
        }
        public void AddLog(Log _log, bool bRealTime)
        {
            this.m_LogManager.AddLog(_log, bRealTime);
        }
        /// <summary>
        /// Tells whether the device UID passes the live filter. When the real-time tab is not
        /// selected, this is plain membership in lstTarget. When it is selected, every tree node
        /// with that key, searched at all depths, must be checked, and at least one must exist.
        /// Example: a UID found in two nodes, one of them unchecked, gives false.
        /// </summary>
        public bool IsCheckedDevice(CustomScrollTree target, List<string> lstTarget, string UID)
        {
            if (!this.m_bSeclectedRealtimeTab)
            {
                if (lstTarget.Exists(x=> x == UID))
                {
                    return true;
                }
            }
            else
            {
                TreeNode[] nodeArray;
                nodeArray = target.treeView.Nodes.Find(UID, true);
                if ((nodeArray == null) || (nodeArray.Length == 0))
                {
                    return false;
                }
                for (int i = 0; i < nodeArray.Length; i++)
                {
                    if (!nodeArray[i].Checked)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tells whether a child object is selected. When the real-time tab is not selected, nUID
        /// is looked up in lstTarget. When it is selected, every node keyed ParentUID is found and
        /// its direct children are scanned. The method returns true when a child whose NodeInfo UID
        /// equals nUID is checked. Grandchildren are never inspected.
        /// </summary>
        public bool IsCheckObject(CustomScrollTree target, List<string> lstTarget, string ParentUID, string nUID)
        {
            if (!this.m_bSeclectedRealtimeTab)
            {
                if (lstTarget.Exists(x=> x == nUID))
                {
                    return true;
                }
            }
            else
            {
                TreeNode[] nodeArray = target.treeView.Nodes.Find(ParentUID, true);
                // The search is skipped entirely when no parent node is found or the first match
                // is null.
                if ((nodeArray.Length != 0) && (nodeArray[0] != null))
                {
                    for (int i = 0; i < nodeArray.Length; i++)
                    {
                        if (nodeArray[i] != null)
                        {
                            foreach (TreeNode node in nodeArray[i].Nodes)
                            {
                                CustomTreeView.NodeInfo tag;
                                // Children whose Tag cannot be cast to NodeInfo are skipped
                                // through the catch instead of ending the scan.
                                try
                                {
                                    tag = (CustomTreeView.NodeInfo)node.Tag;
                                }
                                catch
                                {
                                    continue;
                                }
                                if ((tag.UID == nUID) && node.Checked)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Filters one incoming real-time log event before it reaches the live list. Nothing
        /// happens once the form is disposing, disposed or closed, or before the live list view has
        /// a handle. Any exception raised while filtering or adding is caught and written to the
        /// trace, so it does not reach the caller.
        /// </summary>
        public void Evt_Logging(EventObj EvtObj)
        {
            if (base.Disposing || (base.IsDisposed || this.IsClosed))
            {
            }
            else
            {
                try
                {
                    if (this.m_LiveEventListView.IsHandleCreated)
                    {
                        // Only m_lstData[0] is examined, and later items are ignored. Real-time
                        // browse events skip this filtering and are used only for the
                        // confirm-status update below.
                        if (EvtObj.m_lstData.Count != 0 && EvtObj.m_nSubCommand != SUB_EVENT_TYPE.RES_SUB_EVENT_BROWSE_REALTIME)
                        {
                            if (EvtObj.m_lstData[0].GetType() == typeof(Log))
                            {
                                // System and user logs skip the device tree checks and depend only
                                // on the event-type filter.
                                if (EventViewerEventMap.IsSystemType(((Log)EvtObj.m_lstData[0]).m_nType) || EventViewerEventMap.IsUserType(((Log)EvtObj.m_lstData[0]).m_nType))
                                {
                                    Log obj1 = (Log)EvtObj.m_lstData[0];
                                    // With the real-time tab not selected, the type must pass the
                                    // m_listCheckStatus filter. With it selected, the log is added
                                    // with no type check. Every branch below repeats this pattern.
                                    if (!this.m_bSeclectedRealtimeTab)
                                    {
                                        if (EventCommonLib.IsCheckedEvent(this.m_LiveEventShowInfo.m_listCheckStatus, obj1.m_nType))
                                        {
                                            this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                        }
                                    }
                                    else
                                    {
                                        this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                    }
                                }
                                else
                                {
                                    // The parent UUID is checked against all four trees up front.
                                    // Each branch uses only the result that matches its type
                                    // class, and the device result also serves the final fallback.
                                    bool isCheckedTarget = this.IsCheckedDevice(this.m_LiveSideMenu.CustomDeviceTreeview, this.m_LiveEventShowInfo.m_listCheckedUID, EvtObj.m_ParentUuid.ToString());
                                    bool flag2 = this.IsCheckedDevice(this.m_LiveSideMenu.CustomSensorTreeView, this.m_LiveEventShowInfo.m_listCheckedSensorUID, EvtObj.m_ParentUuid.ToString());
                                    bool flag3 = this.IsCheckedDevice(this.m_LiveSideMenu.CustomAlarmTreeview, this.m_LiveEventShowInfo.m_listCheckedAlarmUID, EvtObj.m_ParentUuid.ToString());
                                    bool flag4 = this.IsCheckedDevice(this.m_LiveSideMenu.CustomPosTreeview, this.m_LiveEventShowInfo.m_listCheckedEposUID, EvtObj.m_ParentUuid.ToString());
                                    Log obj2 = (Log)EvtObj.m_lstData[0];
                                    // The branches are tested in order, so a type that satisfies
                                    // several predicates takes the first matching one. A log
                                    // passes when its parent is checked, or when its own UUID is a
                                    // checked child of that parent. Example: a sensor log whose
                                    // parent is unchecked but whose own sensor node is checked
                                    // still passes through IsCheckObject.
                                    if (EventViewerEventMap.IsCameraType(obj2.m_nType) || EventViewerEventMap.IsDeviceType(obj2.m_nType))
                                    {
                                        if (isCheckedTarget || this.IsCheckObject(this.m_LiveSideMenu.CustomDeviceTreeview, this.m_LiveEventShowInfo.m_listCheckedUID, EvtObj.m_ParentUuid.ToString(), EvtObj.m_Uuid.ToString()))
                                        {
                                            if (!this.m_bSeclectedRealtimeTab)
                                            {
                                                if (EventCommonLib.IsCheckedEvent(this.m_LiveEventShowInfo.m_listCheckStatus, obj2.m_nType))
                                                {
                                                    this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                                }
                                            }
                                            else
                                            {
                                                this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                            }
                                        }
                                    }
                                    else if (EventViewerEventMap.IsSensorType(obj2.m_nType) || EventViewerEventMap.IsIntrusionDetectType(obj2.m_nType) || EventViewerEventMap.IsAcsType(obj2.m_nType))
                                    {
                                        if (flag2 || this.IsCheckObject(this.m_LiveSideMenu.CustomSensorTreeView, this.m_LiveEventShowInfo.m_listCheckedSensorUID, EvtObj.m_ParentUuid.ToString(), EvtObj.m_Uuid.ToString()))
                                        {
                                            if (!this.m_bSeclectedRealtimeTab)
                                            {
                                                if (EventCommonLib.IsCheckedEvent(this.m_LiveEventShowInfo.m_listCheckStatus, obj2.m_nType))
                                                {
                                                    this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                                }
                                            }
                                            else
                                            {
                                                this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                            }
                                        }
                                    }
                                    else if (EventViewerEventMap.IsAlarmOutType(obj2.m_nType) || EventViewerEventMap.IsDoorType(obj2.m_nType))
                                    {
                                        if (flag3 || this.IsCheckObject(this.m_LiveSideMenu.CustomAlarmTreeview, this.m_LiveEventShowInfo.m_listCheckedAlarmUID, EvtObj.m_ParentUuid.ToString(), EvtObj.m_Uuid.ToString()))
                                        {
                                            if (!this.m_bSeclectedRealtimeTab)
                                            {
                                                if (EventCommonLib.IsCheckedEvent(this.m_LiveEventShowInfo.m_listCheckStatus, obj2.m_nType))
                                                {
                                                    this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                                }
                                            }
                                            else
                                            {
                                                this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                            }
                                        }
                                    }
                                    else if (EventViewerEventMap.IsEposType(obj2.m_nType))
                                    {
                                        if (flag4 || this.IsCheckObject(this.m_LiveSideMenu.CustomPosTreeview, this.m_LiveEventShowInfo.m_listCheckedEposUID, EvtObj.m_ParentUuid.ToString(), EvtObj.m_Uuid.ToString()))
                                        {
                                            if (!this.m_bSeclectedRealtimeTab)
                                            {
                                                if (EventCommonLib.IsCheckedEvent(this.m_LiveEventShowInfo.m_listCheckStatus, obj2.m_nType))
                                                {
                                                    this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                                }
                                            }
                                            else
                                            {
                                                this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                            }
                                        }
                                    }
                                    else if (isCheckedTarget)
                                    {
                                        if (!this.m_bSeclectedRealtimeTab)
                                        {
                                            if (EventCommonLib.IsCheckedEvent(this.m_LiveEventShowInfo.m_listCheckStatus, obj2.m_nType))
                                            {
                                                this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                            }
                                        }
                                        else
                                        {
                                            this.AddLog((Log)EvtObj.m_lstData[0], this.m_bSeclectedRealtimeTab);
                                        }
                                    }
                                }
                            }
                        }
                        // A confirmed real-time browse log updates the confirmed status in both
                        // the live list and the search list, whatever the filters above decided.
                        if (EvtObj.m_nCommand == EVENT_TYPE.RES_SET_EVENT && EvtObj.m_nSubCommand == SUB_EVENT_TYPE.RES_SUB_EVENT_BROWSE_REALTIME && EvtObj.m_lstData[0].GetType() == typeof(Log) && ((Log)EvtObj.m_lstData[0]).m_nStatus == CONFIRM_STATUS.STATUS_CONFIRM)
                        {
                            this.SetNotifyConfirmedStatus((Log)EvtObj.m_lstData[0], ref this.m_LiveEventListView);
                            this.SetNotifyConfirmedStatus((Log)EvtObj.m_lstData[0], ref this.m_EventSearchListView);
                        }
                    }
                }
                catch (Exception exception)
                {
                    System.Diagnostics.Trace.WriteLine("[Event Viewer] AddLog" + exception.Message);
                }
            }
        }

        /// <summary>
        /// Applies each UserGroup in the event to the form's permission state, in list order, so
        /// the last group decides the final flags. It re-enters itself on the UI thread when the
        /// confirm label reports a cross-thread call. It always returns 0.
        /// </summary>
        public int Evt_CheckPermission(EventObj EvtObj)
        {
            if (this.m_lbConfirm.InvokeRequired)
            {
                IManager.DeleOnEvent method = new IManager.DeleOnEvent(this.Evt_CheckPermission);
                base.Invoke(method, new object[] { EvtObj });
            }
            else
            {
                for (int i = 0; i < EvtObj.m_lstData.Count; i++)
                {
                    if (EvtObj.m_lstData[i].GetType() == typeof(UserGroup))
                    {
                        UserGroup group = (UserGroup)EvtObj.m_lstData[i];
                        this.m_CurrentUserGroup = group;
                        // The confirm controls change only when the view bit is set. Without that
                        // bit they keep their current state, and m_CurrentUserGroup is still
                        // replaced.
                        if ((group.m_nPermission & AUTHORITY_TYPE.VIEW_EVENT_VIEWER) == AUTHORITY_TYPE.VIEW_EVENT_VIEWER)
                        {
                            if ((group.m_nPermission & AUTHORITY_TYPE.CONTROL_EVENT_VIEWER) == AUTHORITY_TYPE.CONTROL_EVENT_VIEWER)
                            {
                                this.m_bConfirmPermission = true;
                                EventLogTagObj selectedTag = null;
                                bool flag = false;
                                // The selected row comes from the list of whichever tab is active,
                                // and only an EventLogTagObj tag counts.
                                if (this.m_bSeclectedRealtimeTab)
                                {
                                    if ((this.m_LiveEventListView.SelectedTag != null) && (this.m_LiveEventListView.SelectedTag.GetType() == typeof(EventLogTagObj)))
                                    {
                                        selectedTag = (EventLogTagObj)this.m_LiveEventListView.SelectedTag;
                                    }
                                }
                                else if ((this.m_EventSearchListView.SelectedTag != null) && (this.m_EventSearchListView.SelectedTag.GetType() == typeof(EventLogTagObj)))
                                {
                                    selectedTag = (EventLogTagObj)this.m_EventSearchListView.SelectedTag;
                                }
                                if (selectedTag != null)
                                {
                                    // Confirmation is disabled for plain log entries, matched by
                                    // any of the three status spellings, unless the type is 0xbba,
                                    // and it is always disabled for type 0x1770. Example: status
                                    // "LOG" with type 0xbba gives flag true, and status "Log" with
                                    // any other type except 0x1770 gives flag false.
                                    if (((selectedTag.m_strStatus == "LOG") && (selectedTag.m_nType != 0xbba)) || ((((selectedTag.m_strStatus == "Log") && (selectedTag.m_nType != 0xbba)) || ((selectedTag.m_strStatus == "log") && (selectedTag.m_nType != 0xbba))) || (selectedTag.m_nType == 0x1770)))
                                    {
                                        flag = false;
                                    }
                                    else
                                    {
                                        flag = true;
                                    }
                                }
                                else
                                {
                                    flag = false;
                                }
                                this.m_btConfirm.Enabled = flag;
                                this.m_txtConfirmMsg.Enabled = flag;
                                this.m_cbConfirmMsgKind.Enabled = flag;
                                // The message box background is set to match its enabled state.
                                if (!flag)
                                {
                                    this.m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();
                                }
                                else
                                {
                                    this.m_txtConfirmMsg.BackColor = EventCommonLib.GetEnableColor();
                                }
                            }
                            else
                            {
                                this.m_bConfirmPermission = false;
                                this.m_lbConfirm.Enabled = false;
                                this.m_btConfirm.Enabled = false;
                                this.m_txtConfirmMsg.Enabled = false;
                                this.m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();
                                this.m_cbConfirmMsgKind.Enabled = false;
                            }
                        }
                        // When replay permission is lost during sequence play, StopSeqPlay starts
                        // on a new thread, so this UI-thread call returns without waiting for it.
                        if ((group.m_nPermission & AUTHORITY_TYPE.CONTROL_INSTANTREPLAY) == AUTHORITY_TYPE.CONTROL_INSTANTREPLAY)
                        {
                            this.m_bInstantPlayerAuth = true;
                        }
                        else
                        {
                            this.m_bInstantPlayerAuth = false;
                            if (this.m_seqPlayBack.m_bIsSeqPlay)
                            {
                                Thread thread = new Thread(new ThreadStart(this.StopSeqPlay));
                                thread.Start();
                            }
                        }
                        // The export bit governs the whole viewer: panels, both tabs, side menus
                        // and the action buttons are enabled or disabled together.
                        if ((group.m_nPermission & AUTHORITY_TYPE.CONTROL_EXPORT) == AUTHORITY_TYPE.CONTROL_EXPORT)
                        {
                            this.m_bEventViewerAuth = true;
                            this.m_LivePanel.Enabled = true;
                            this.LogSearchTab.Enabled = true;
                            this.LiveTab.Enabled = true;
                            this.m_LiveSideMenuPanel.Enabled = true;
                            this.m_EvtSearchSideMenuPanel.Enabled = true;
                            this.m_btnScrollLock.Enabled = true;
                            this.m_btnSearchDataDelete.Enabled = true;
                            this.m_btnEventLogBackup.Enabled = true;
                            // The GIS layout is re-evaluated only for permission changes that are
                            // not the login event itself.
                            if (EvtObj.m_nCommand != EVENT_TYPE.RES_EVENT_LOGIN)
                            {
                                if ((group.m_nPermission & AUTHORITY_TYPE.VIEW_IMPORTED_GIS) == AUTHORITY_TYPE.VIEW_IMPORTED_GIS)
                                {
                                    // Layout is left alone while the form is minimized. With a
                                    // Google licence, the GIS location layout and its translated
                                    // label are used, and otherwise the plain location layout.
                                    // m_bGooglePermission becomes true only when both the licence
                                    // and the GIS bit are present.
                                    if (base.WindowState != FormWindowState.Minimized)
                                    {
                                        if (!this.m_bGoogleLicensed)
                                        {
                                            this.InitControlLocation();
                                        }
                                        else
                                        {
                                            this.m_lblEventLocation.Text = this.m_CommonLanguage.GetText("IDS_CMS_GOOGLE_EVENT_LOCATION");
                                            this.InitControlGISLocation();
                                        }
                                    }
                                    if (this.m_bGoogleLicensed)
                                    {
                                        this.m_bGooglePermission = true;
                                    }
                                }
                                else
                                {
                                    // When GIS rights are taken away, a licensed map layout falls
                                    // back to the plain location layout while the lists are not
                                    // enlarged.
                                    if (this.m_bGoogleLicensed && (base.WindowState != FormWindowState.Minimized) && !this.m_bListsEnlarged)
                                    {
                                        this.InitControlLocation();
                                        this.RelocateControls();
                                    }
                                    this.m_bGooglePermission = false;
                                }
                            }
                        }
                        else
                        {
                            // Without the export bit, the history form is closed and released, the
                            // viewer controls are disabled, and every media tile is closed.
                            if (this.HistoryForm != null)
                            {
                                this.HistoryForm.Close();
                                this.HistoryForm.Dispose();
                                this.HistoryForm = null;
                            }
                            this.m_bEventViewerAuth = false;
                            this.m_LivePanel.Enabled = false;
                            this.LogSearchTab.Enabled = false;
                            this.LiveTab.Enabled = false;
                            this.m_LiveSideMenuPanel.Enabled = false;
                            this.m_EvtSearchSideMenuPanel.Enabled = false;
                            this.m_btnScrollLock.Enabled = false;
                            this.m_btnSearchDataDelete.Enabled = false;
                            this.m_xScreen.MediaClose_AllTiles(false);
                            Thread.Sleep(100);
                            // Guid.Empty marks that no authority is held. Resetting it after the
                            // release keeps a later revocation from releasing the same ID again.
                            if (this.m_nAlreadyGetPid != Guid.Empty)
                            {
                                this.Request_Authority(this.m_nAlreadyGetPid, false);
                                this.m_nAlreadyGetPid = Guid.Empty;
                            }
                            // The confirm inputs and the event detail labels are reset so no data
                            // from the previous selection remains visible.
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
                            // Only the list of the active tab is cleared. The other list keeps its
                            // rows while its tab is disabled.
                            if (this.m_bSeclectedRealtimeTab)
                            {
                                this.m_LiveEventListView.Clear();
                            }
                            else
                            {
                                this.m_EventSearchListView.Clear();
                            }
                            this.m_btnEventLogBackup.Enabled = false;
                            // The backup form releases its backup before it is closed, disposed
                            // and dropped.
                            if (this.m_frmEventLogBackup != null)
                            {
                                this.m_frmEventLogBackup.ReleaseEventLogBackup();
                                this.m_frmEventLogBackup.Close();
                                this.m_frmEventLogBackup.Dispose();
                                this.m_frmEventLogBackup = null;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Copies m_ListAlaramCam into a new list before the name lookup, so GetLinkedCameraName
        /// works on a snapshot instead of the shared field. Res_SetEventInfo passes the field
        /// itself. The combo is then refilled the same way.
        /// </summary>
        public void UpdateCameraCombo()
        {
            List<Guid> lstAlarmCam = new List<Guid>();
            for (int i = 0; i < this.m_ListAlaramCam.Count; i++)
            {
                lstAlarmCam.Add(this.m_ListAlaramCam[i]);
            }
            this.GetLinkedCameraName(lstAlarmCam);
            this.SetCamreaCombo(true);
        }
    }
}
