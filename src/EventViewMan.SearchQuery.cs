/*
 * Builds event-log search queries from the side menu's current selections and sends them as
 * REQ_PROC_LOG requests, with paging over the results. Checked nodes in the event-type tree become
 * log type codes for each unit type, and some nodes expand into several codes. The device, alarm,
 * sensor and POS trees become device id lists. EventSearch_Click starts a fresh search: it resets
 * the page and list state, keeps one query in m_LogQueryBefore and sends a second one. The left
 * and right page buttons then resend that stored query with only its start index and count
 * changed, so m_nPage, m_bEvtSearched and m_LogQueryBefore are shared state that must stay
 * consistent between these calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonMenuControlLib;
using CommonMessageForms;
using CommonModuleLib;
using ReportLib;
using CommonCustomControlLib;
using CommonLib.Control;
using System.Threading;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        #region Search Condition

        /// <summary>
        /// Turns the checked event-type nodes for one unit type into log type entries. Camera
        /// searches first check the CAMERA_SYSTEM group node, which adds a fixed block of 23 camera
        /// codes. Then each displayed event of the unit is matched to a tree node named after its
        /// numeric code. The result is empty when nothing for the unit is checked.
        /// </summary>
        public List<LogQuery.LogTypeInfo> CheckEventSearchCondition(UNIT_TYPE unittype)
        {
            List<LogQuery.LogTypeInfo> LogTypeList = new List<LogQuery.LogTypeInfo>();
            // Events whose m_bDisplay is false are skipped below, so a hidden event type is never
            // searched even if a node for it exists.
            List<EventInfo> lstEvtInfo = m_DataCenter.EvtTable.GetList(unittype);
            TreeNode[] searchResults = null;
            #region [Camera Event 인경우, CAMERA_SYSTEM체크박스 체크여부]
            if (unittype == UNIT_TYPE.UNIT_CAMERA)
            {
                // Nodes.Find matches on the node's Name key and, with true, searches every level
                // of the tree; it returns an empty array when there is no match, which the Length
                // check guards against. Only the first match's check state counts.
                searchResults = m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes.Find("CAMERA_SYSTEM", true);
                if (searchResults.Length > 0 && (searchResults[0].Checked))
                {
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_MOTIONDETECTION));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_VIDEOLOST));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_VIDEOOCCLUSION));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_TAMPERINGDETECTED));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_VOLTAGEALERT));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_VDCONNECTED));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_VDDISCONNECTED));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_VDREMOVED));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_DIGITCHDISCONN));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_DIGITCHCONN));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_VIRTUAL_GATE));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_VIRTUAL_LOITERING));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_FACE));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_FACE_CAPTURE));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_DIGITALPTZ));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_AUDIODETECTION));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_DEFOCUSDETECTION));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_PERSON_DETECTION));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_PERSON_COUNTING));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_VEHICLE_DETECTION));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_VEHICLE_LICENSEPLATE_DETECTION));
                    LogTypeList.Add(new LogQuery.LogTypeInfo(CameraEvent.LOG_CAMERA_INTELLI_VEHICLE_LICENSEPLATE_RECOG));
                }
            }
            #endregion
            for (int i = 0; i < lstEvtInfo.Count; i++)
            {
                if (lstEvtInfo[i].m_bDisplay == true)
                {
                    // A checked analytics-connection node stands for five analytics codes
                    // (connection, motion, audio, shock, temperature), so all five are added
                    // together.
                    if (lstEvtInfo[i].m_nLogType == SystemLog.LOG_SYSTEM_AB_ANALYTICSCONN)
                    {
                        searchResults = m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes.Find(lstEvtInfo[i].m_nLogType.ToString(), true);
                        if (searchResults.Length > 0 && (searchResults[0].Checked))
                        {
                            LogTypeList.Add(new LogQuery.LogTypeInfo(SystemLog.LOG_SYSTEM_AB_ANALYTICSCONN));
                            LogTypeList.Add(new LogQuery.LogTypeInfo(SystemLog.LOG_SYSTEM_AB_ANALYTICSMOTIONDECT));
                            LogTypeList.Add(new LogQuery.LogTypeInfo(SystemLog.LOG_SYSTEM_AB_ANALYTICSAUDIODECT));
                            LogTypeList.Add(new LogQuery.LogTypeInfo(SystemLog.LOG_SYSTEM_AB_ANALYTICSSHOCKDECT));
                            LogTypeList.Add(new LogQuery.LogTypeInfo(SystemLog.LOG_SYSTEM_AB_ANALYTICSTEMPDECT));
                        }
                    }
                    else if (lstEvtInfo[i].m_nLogType == SystemLog.LOG_SYSTEM_T_IMPACT_SENSOR)
                    {
                        searchResults = m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes.Find(lstEvtInfo[i].m_nLogType.ToString(), true);
                        if (searchResults.Length > 0 && (searchResults[0].Checked))
                        {
                            LogTypeList.Add(new LogQuery.LogTypeInfo(SystemLog.LOG_SYSTEM_T_IMPACT_SENSOR));
                            LogTypeList.Add(new LogQuery.LogTypeInfo(SystemLog.LOG_SYSTEM_T_USER_ACCEL));
                        }
                    }
                    else
                    {
                        // The node key is the decimal string of the log type, e.g. a code of 1234
                        // is looked up as node "1234".
                        searchResults = m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes.Find(lstEvtInfo[i].m_nLogType.ToString(), true);
                        if (searchResults.Length > 0 && (searchResults[0].Checked))
                        {
                            LogQuery.LogTypeInfo logTypeInfo = new LogQuery.LogTypeInfo();
                            logTypeInfo.m_nType = lstEvtInfo[i].m_nLogType;
                            LogTypeList.Add(logTypeInfo);
                        }
                    }
                }
            }
            return LogTypeList;
        }

        /// <summary>
        /// Collects the checked log types across 13 unit types by calling CheckEventSearchCondition
        /// once per type. The results are concatenated in the listed order, so the camera codes
        /// come first and the schedule codes come last. The nodes argument is not read; every
        /// lookup goes to m_EvtTypeScrollTree directly.
        /// </summary>
        public List<LogQuery.LogTypeInfo> GetLogTypeInfo(TreeNodeCollection nodes)
        {
            List<LogQuery.LogTypeInfo> logInfoList = new List<LogQuery.LogTypeInfo>();
            List<UNIT_TYPE> unitTypeList = new List<UNIT_TYPE> {UNIT_TYPE.UNIT_CAMERA,
                                                                UNIT_TYPE.UNIT_SVR,
                                                                UNIT_TYPE.UNIT_ENCODER,
                                                                UNIT_TYPE.UNIT_ALARM_IN, 
                                                                UNIT_TYPE.UNIT_ALARM_OUT, 
                                                                UNIT_TYPE.UNIT_BASE, 
                                                                UNIT_TYPE.UNIT_SENSOR, 
                                                                UNIT_TYPE.UNIT_SYSTEM,
                                                                UNIT_TYPE.UNIT_USER,
                                                                UNIT_TYPE.UNIT_ALARMENGINE,
                                                                UNIT_TYPE.UNIT_POS,
                                                                UNIT_TYPE.UNIT_NUMPLATE,
                                                                UNIT_TYPE.UNIT_SCHEDULE
                                                                };

            for (int i = 0; i < unitTypeList.Count; i++)
            {
                logInfoList.AddRange(CheckEventSearchCondition(unitTypeList[i]));
            }
            return logInfoList;
        }

        #endregion

        /// <summary>
        /// Reports whether the zero-based m_nPage is the final page of m_nTotalCount results at
        /// m_nLogQueryCount per page. For example, 250 results at 100 per page gives Ceiling(2.5) =
        /// 3 pages, so page 2 is last (3 &lt;= 3) while page 1 is not. With zero results there are
        /// 0 pages, and any page counts as last.
        /// </summary>
        private bool IsLastPage()
        {
            int Pagecount = System.Convert.ToInt32(Math.Ceiling((double)m_nTotalCount / m_nLogQueryCount));

            if (Pagecount <= m_nPage + 1)
                return true;

            return false;
        }

        /// <summary>
        /// Requests the next page of the last search. This does nothing before a search has been
        /// made or when already on the last page.
        /// </summary>
        private void m_btRightList_Click(object sender, EventArgs e)
        {
            if (m_bEvtSearched == false)
                return;
            
            // The direction flag is set before the last-page check, so it reads true even when no
            // request follows.
            m_bRightPageSearch = true;
            if (IsLastPage())
                return;
            RequestObj ReqObj = new RequestObj(REQ_TYPE.REQ_PROC_LOG);
            Search_Log_Type = LOG_TYPE.LOG_INPLACE;
            // The start index is the page number itself, not a row offset. It is incremented here,
            // so the page advances only when a request is actually sent.
            m_LogQueryBefore.m_nResStartIndex = ++(m_nPage);
            m_LogQueryBefore.m_nResCount = m_nLogQueryCount;
            // Sequence playback is stopped on a separate thread, and the UI thread waits 100 ms to
            // give the stop a head start before the new page is requested.
            if (m_seqPlayBack.m_bIsSeqPlay == true)
            {
                Thread thread = new Thread(StopSeqPlay);
                thread.Start();
                Thread.Sleep(100);
            }
            // The request carries the result of CopyLogquery on the stored query; m_LogQueryBefore
            // itself stays the base for later page clicks.
            ReqObj.m_lstData.Add(EventCommonLib.CopyLogquery(ref m_LogQueryBefore));
			Request(ref ReqObj);
        }

        /// <summary>
        /// Requests the previous page of the last search; it returns early on page 0 or before any
        /// search.
        /// </summary>
        private void m_btLeftList_Click(object sender, EventArgs e)
        {
            if (m_nPage <= 0 || m_bEvtSearched == false)
                return;
            
			m_bRightPageSearch = false;
			if (m_nPage != 0)
				m_nPage--;
			RequestObj ReqObj = new RequestObj(REQ_TYPE.REQ_PROC_LOG);
			// As with the next-page button, the start index is the page number, so going from page
			// 3 to page 2 sends m_nResStartIndex = 2.
			m_LogQueryBefore.m_nResStartIndex = m_nPage;
			m_LogQueryBefore.m_nResCount = m_nLogQueryCount;
			if(m_seqPlayBack.m_bIsSeqPlay == true)
			{
                Thread thread = new Thread(StopSeqPlay); 
                thread.Start();
                Thread.Sleep(100);
			}
			ReqObj.m_lstData.Add(EventCommonLib.CopyLogquery(ref m_LogQueryBefore));
            Request(ref ReqObj);
        }

        /// <summary>
        /// Expands group codes in place. When the list holds the licence-plate blacklist,
        /// user-event, POS-connected or NUM_PLATE_ZERO code, every other code of the matching unit
        /// type (alarm engine, user, POS, number plate) is appended. Unlike
        /// CheckEventSearchCondition, m_bDisplay is not checked here.
        /// </summary>
        private void AddMoreEvent(List<LogQuery.LogTypeInfo> TargetList)
        {
            // TargetList.Count is read on every pass, so the entries appended here are visited
            // too. Each group skips its own trigger code, so a group does not re-expand from its
            // own additions. A trigger code present twice appends its group twice.
            for (int i = 0; i < TargetList.Count; i++)
            {
                if (TargetList[i].m_nType == RuleEvent.LOG_LICENSE_PLATE_BLACK_LIST)
                {
                    // For example, if the alarm-engine table holds the blacklist code plus two
                    // others, those two are appended after the existing entries.
                    List<EventInfo> Result = m_DataCenter.EvtTable.GetList(UNIT_TYPE.UNIT_ALARMENGINE);
                    for (int j = 0; j < Result.Count; j++)
                    {
                        if (Result[j].m_nLogType != RuleEvent.LOG_LICENSE_PLATE_BLACK_LIST)
                        {
                            LogQuery.LogTypeInfo logTypeInfo = new LogQuery.LogTypeInfo();
                            logTypeInfo.m_nType = Result[j].m_nLogType;
                            TargetList.Add(logTypeInfo);
                        }
                    }
                }
                if (TargetList[i].m_nType == UserLog.LOG_SYSTEM_USER_EVENT )
                {
                    List<EventInfo> Result = m_DataCenter.EvtTable.GetList(UNIT_TYPE.UNIT_USER);
                    for (int j = 0; j < Result.Count; j++)
                    {
                        if (Result[j].m_nLogType != UserLog.LOG_SYSTEM_USER_EVENT)
                        {
                            LogQuery.LogTypeInfo logTypeInfo = new LogQuery.LogTypeInfo();
                            logTypeInfo.m_nType = Result[j].m_nLogType;
                            TargetList.Add(logTypeInfo);
                        }
                    }
                }

                if (TargetList[i].m_nType == POSLog.LOG_POS_CONNECTED)
                {
                    List<EventInfo> Result = m_DataCenter.EvtTable.GetList(UNIT_TYPE.UNIT_POS);
                    for (int j = 0; j < Result.Count; j++)
                    {
                        if (Result[j].m_nLogType != POSLog.LOG_POS_CONNECTED)
                        {
                            LogQuery.LogTypeInfo logTypeInfo = new LogQuery.LogTypeInfo();
                            logTypeInfo.m_nType = Result[j].m_nLogType;
                            TargetList.Add(logTypeInfo);
                        }
                    }
                }

                if (TargetList[i].m_nType == LPRLog.NUM_PLATE_ZERO)
                {
                    List<EventInfo> Result = m_DataCenter.EvtTable.GetList(UNIT_TYPE.UNIT_NUMPLATE);
                    for (int j = 0; j < Result.Count; j++)
                    {
                        if (Result[j].m_nLogType != LPRLog.NUM_PLATE_ZERO)
                        {
                            LogQuery.LogTypeInfo logTypeInfo = new LogQuery.LogTypeInfo();
                            logTypeInfo.m_nType = Result[j].m_nLogType;
                            TargetList.Add(logTypeInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the full search query from the side panel. It returns null only when the start
        /// time is after the end time and m_bVisibleMsgBox is set; in that case the warning is
        /// shown and m_bEvtSearched is cleared. With m_bVisibleMsgBox false, an inverted range is
        /// not rejected and a query is still built.
        /// </summary>
        private LogQuery MakeLogQuery(bool bClear)
        {
            if (m_LiveSideMenu.EvtSearchPanel.GetStartTime() > m_LiveSideMenu.EvtSearchPanel.GetEndTime() && m_bVisibleMsgBox)
            {
                m_bEvtSearched = false;
                Screen screen = Screen.FromControl(this);
                OneBtnForm msgbox = new OneBtnForm(" ", MSG_IMAGE_TYPE.Exclamation, screen, this);
                msgbox.MessageText = m_CommonLanguage.GetText("IDS_CMS_TIMELIMIT");

                msgbox.ShowDialog();
                return null;
            }

            // When clearing, the page counter and the result list are reset so that paging starts
            // again from the first page.
            if (bClear == true)
            {
                m_nPage = 0;
                m_EventSearchListView.Clear();
            }

            LogQuery ReportViewFilter = new LogQuery();

            ReportViewFilter.m_tStart = m_LiveSideMenu.EvtSearchPanel.GetStartTime();
            ReportViewFilter.m_tEnd = m_LiveSideMenu.EvtSearchPanel.GetEndTime();

            // A fresh query always starts at page 0; the paging buttons overwrite this index on
            // the stored copy.
            ReportViewFilter.m_nResStartIndex = 0;
            ReportViewFilter.m_nResCount = m_nLogQueryCount;



            // Time index 0 queries by server time, 1 by device time and 2 by UTC time, and indexes
            // 1 and 2 set m_bLocalTime. Any other index leaves the LogQuery defaults in place.
            if (m_LiveSideMenu.EvtSearchPanel.TimeIndex == 0)
            {
                ReportViewFilter.m_nTimeType = CONFIRM_TIME_TYPE.SERVER_CONFIRM_TIME;
                ReportViewFilter.m_bLocalTime = false;
            }
            else if (m_LiveSideMenu.EvtSearchPanel.TimeIndex == 1)
            {
                ReportViewFilter.m_nTimeType = CONFIRM_TIME_TYPE.DEVICE_CONFIRM_TIME;
                ReportViewFilter.m_bLocalTime = true;
            }
            else if (m_LiveSideMenu.EvtSearchPanel.TimeIndex == 2)
            {
                ReportViewFilter.m_nTimeType = CONFIRM_TIME_TYPE.UTC_CONFIRM_TIME;
                ReportViewFilter.m_bLocalTime = true;
            }
            ReportViewFilter.m_strUser = m_LiveSideMenu.EvtSearchPanel.GetUserID();
            ReportViewFilter.m_nStatus = m_LiveSideMenu.EvtSearchPanel.GetStatus;
            // With the confirm-type menu, the keyword label text is looked up by value in the
            // confirm-type dictionary. If several entries share that text the last one wins, and
            // if none match, m_nKeyword stays at its default.
            if (bConfrimMenuItem)
            {
                string keyWord = m_LiveSideMenu.EvtSearchPanel.KeyWord.lblText.Text;
                foreach (KeyValuePair<UInt32, string> item in m_DataCenter.SysInfo.m_dicConfirmTypeItem)
                {
                    if (item.Value == keyWord)
                        ReportViewFilter.m_nKeyword = item.Key;
                }
            }
            else
            {
                // Otherwise the combo index maps to a keyword code: 1 gives 1, 2 gives 2 and 3
                // gives 4. Index 0 and any other index leave the default.
                if (m_LiveSideMenu.EvtSearchPanel.KeyWord.SelectedIndex == 1)
                    ReportViewFilter.m_nKeyword = 1;
                else if (m_LiveSideMenu.EvtSearchPanel.KeyWord.SelectedIndex == 2)
                    ReportViewFilter.m_nKeyword = 2;
                else if (m_LiveSideMenu.EvtSearchPanel.KeyWord.SelectedIndex == 3)
                    ReportViewFilter.m_nKeyword = 4;
            }
            // Each DeviceSelectionCheck call returns the checked ids of one tree and fills its ref
            // list; those ref lists feed CombineDeviceUIDList below.
            List<Guid> bBoolDuplicate = new List<Guid>();

            //UID를 이용하여 Checked된 리스트를 가지고 온다.
            ReportViewFilter.m_lstDevUuid = DeviceSelectionCheck(m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, ref bBoolDuplicate);
            List<Guid> bBoolDuplicatealarm = new List<Guid>();
            List<Guid> lstalarmout_uid = DeviceSelectionCheck(m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, ref bBoolDuplicatealarm);

            List<Guid> bBoolDuplicate_sensor = new List<Guid>();
            List<Guid> lstsensor_uid = DeviceSelectionCheck(m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, ref bBoolDuplicate_sensor);

            {
                List<Guid> bBoolDuplicate_pos = new List<Guid>();
                List<Guid> lstPos_uid = DeviceSelectionCheck(m_LiveSideMenu.CustomPosTreeview.treeView.Nodes, ref bBoolDuplicate_pos);
                List<Guid> lstCombineResult = new List<Guid>();
                // CombineDeviceUIDList returns the ids to be searched on all channels.
                // CombineUIDLists then merges the four trees' selections into the device list.
                List<Guid> checkAllChannels = CombineDeviceUIDList(bBoolDuplicate, bBoolDuplicatealarm, bBoolDuplicate_sensor, bBoolDuplicate_pos, ref lstCombineResult);
                ReportViewFilter.m_lstDevUuid = CombineUIDLists(ref ReportViewFilter.m_lstDevUuid, ref lstalarmout_uid, ref lstsensor_uid, ref lstPos_uid,
                                            checkAllChannels, lstCombineResult);
                // Remove deletes only the first occurrence, so the while loop is needed to clear
                // every copy of an all-channel id.
                for(int i=0;i<checkAllChannels.Count;i++)
                {
                    while (ReportViewFilter.m_lstDevUuid.Contains(checkAllChannels[i]))
                    {
                        ReportViewFilter.m_lstDevUuid.Remove(checkAllChannels[i]);
                    }
                }
                ReportViewFilter.m_lstDevUuidforAllCh = checkAllChannels;
                // Each all-channel id is then added back exactly once. For example, a device list
                // [A, B, A] with all-channel ids [A] becomes [B] and then [B, A].
                for (int i = 0; i < ReportViewFilter.m_lstDevUuidforAllCh.Count; i++)
                {
                    if (!ReportViewFilter.m_lstDevUuid.Contains(ReportViewFilter.m_lstDevUuidforAllCh[i]))
                    {
                        ReportViewFilter.m_lstDevUuid.Add(ReportViewFilter.m_lstDevUuidforAllCh[i]);
                    }
                }
                ReportViewFilter.m_lstEvtTypeInfo = GetLogTypeInfo(m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes);
                // The event types read from the tree are expanded in place before the system check
                // below, so codes appended by AddMoreEvent are checked too.
                AddMoreEvent(ReportViewFilter.m_lstEvtTypeInfo);
                if (ReportViewFilter.m_lstEvtTypeInfo.Count > 0)
                {
                    for (int k = 0; k < ReportViewFilter.m_lstEvtTypeInfo.Count; k++)
                    {
                        // An entry exactly equal to LOG_TYPE.LOG_SYSTEM adds the system manager
                        // ids to the device list once; the break stops a second match from adding
                        // them again.
                        if (ReportViewFilter.m_lstEvtTypeInfo[k].m_nType == LOG_TYPE.LOG_SYSTEM)
                        {
                            List<Guid> ManagerId = GetSystemManagerID();
                            for (int m = 0; m < ManagerId.Count; m++)
                            {
                                ReportViewFilter.m_lstDevUuid.Add(ManagerId[m]);
                            }
                            break;
                        }
                    }
                }

                // FindParentChannel is called with the first device id, or failing that the first
                // all-channel id, on CHL_LOG_A; it is not called when both lists are empty.
                if (ReportViewFilter.m_lstDevUuid.Count != 0)
                    DataCenter.GetInstance().FindParentChannel(ReportViewFilter.m_lstDevUuid[0], CHANNEL_TYPE.CHL_LOG_A);
                else if (ReportViewFilter.m_lstDevUuidforAllCh.Count != 0)
                    DataCenter.GetInstance().FindParentChannel(ReportViewFilter.m_lstDevUuidforAllCh[0], CHANNEL_TYPE.CHL_LOG_A);
            }
            
            return ReportViewFilter;
        }

        /// <summary>
        /// Starts a new search. It stops sequence playback synchronously, rejects an inverted time
        /// range with a warning, resets the counters, page and result list, then sends the first
        /// page.
        /// </summary>
        private void EventSearch_Click(object Sender, EventArgs e)
        {
            if (m_seqPlayBack.m_bIsSeqPlay == true)
            {
                StopSeqPlay();
            }
            if (m_LiveSideMenu.EvtSearchPanel.GetStartTime() > m_LiveSideMenu.EvtSearchPanel.GetEndTime())
            {
                m_bEvtSearched = false;
                Screen screen = Screen.FromControl(this);
                OneBtnForm msgbox = new OneBtnForm(" ", MSG_IMAGE_TYPE.Exclamation, screen, this);
                msgbox.MessageText = m_CommonLanguage.GetText("IDS_CMS_TIMELIMIT");
                
				msgbox.ShowDialog();
                return;
            }

            // These resets must happen before the query is built, because the reply handling
            // relies on page 0 and on m_bIsFirstReceivedResult being set for a new search.
            m_CountEventreport.Init();
            m_nPage = 0;
            m_bIsFirstReceivedResult = true;
            m_EventSearchListView.Clear();

            // m_bIsSearch is true only for the duration of InitDisplay(true).
            m_bIsSearch = true;
            InitDisplay(true);
            m_bIsSearch = false;


            RequestObj ReqObj = new RequestObj(REQ_TYPE.REQ_PROC_LOG);
            // MakeLogQuery runs twice, so the stored paging base and the sent query are separate
            // objects. The range was just validated against the same panel values, so neither call
            // returns null here.
            m_LogQueryBefore = MakeLogQuery(true);

            ReqObj.m_lstData.Add(MakeLogQuery(true));

            // The search button is disabled before the request is sent.
            m_btnEventSearch.Enabled = false;
            Request(ref ReqObj);
        }

        /// <summary>
        /// Builds a report query from the side panel at the current page rather than page 0. It
        /// sets Search_Log_Type to LOG_INPLACE, or to LOG_USER when the user-log option is checked.
        /// Unlike MakeLogQuery, it reads only the device tree and does not expand codes through
        /// AddMoreEvent.
        /// </summary>
        private LogQuery GetFilterOptionFromEventView()
        {
            LogQuery ReportViewFilter = new LogQuery();
            Search_Log_Type = LOG_TYPE.LOG_INPLACE;

            ReportViewFilter.m_tStart = m_LiveSideMenu.EvtSearchPanel.GetStartTime();
            ReportViewFilter.m_tEnd = m_LiveSideMenu.EvtSearchPanel.GetEndTime();
            ReportViewFilter.m_nResStartIndex = m_nPage;
            ReportViewFilter.m_nResCount = m_nLogQueryCount;
            if (m_LiveSideMenu.EvtSearchPanel.TimeIndex == 0)
            {
                ReportViewFilter.m_nTimeType = CONFIRM_TIME_TYPE.SERVER_CONFIRM_TIME;
                ReportViewFilter.m_bLocalTime = false;
            }
            else if (m_LiveSideMenu.EvtSearchPanel.TimeIndex == 1)
            {
                ReportViewFilter.m_nTimeType = CONFIRM_TIME_TYPE.DEVICE_CONFIRM_TIME;
                ReportViewFilter.m_bLocalTime = true;
            }
            else if (m_LiveSideMenu.EvtSearchPanel.TimeIndex == 2)
            {
                ReportViewFilter.m_nTimeType = CONFIRM_TIME_TYPE.UTC_CONFIRM_TIME;
                ReportViewFilter.m_bLocalTime = true;
            }

            // A user-log report needs no device or event-type selection. It queries Guid.Empty for
            // the chosen user with every confirm status and returns early.
            if (m_LiveSideMenu.EvtSearchPanel.GetUserLogChecked)
            {

                ReportViewFilter.m_strUser = m_LiveSideMenu.EvtSearchPanel.GetUserID();
                ReportViewFilter.m_lstDevUuid.Add(Guid.Empty);
                ReportViewFilter.m_nStatus = ConfirmStatus.CONFIRM_STATUS_ALL;
                Search_Log_Type = LOG_TYPE.LOG_USER;
                ReportViewFilter.m_bReport = true;
                return ReportViewFilter;
            }

            // The duplicate list filled here is not used further; only the device tree's checked
            // ids are kept.
            List<Guid> bBoolDuplicate = new List<Guid>();

            //UID를 이용하여 Checked된 리스트를 가지고 온다.
            {
                ReportViewFilter.m_lstDevUuid = DeviceSelectionCheck(m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, ref bBoolDuplicate);

                ReportViewFilter.m_lstEvtTypeInfo = GetLogTypeInfo(m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes);
                if (ReportViewFilter.m_lstEvtTypeInfo.Count > 0)
                {
                    for (int i = 0; i < ReportViewFilter.m_lstEvtTypeInfo.Count; i++)
                    {
                        // The codes are tested as bit masks, so any code carrying the user or
                        // system bits adds Guid.Empty to the device list, once only because of the
                        // break.
                        if ((ReportViewFilter.m_lstEvtTypeInfo[i].m_nType & LOG_TYPE.LOG_USER) == LOG_TYPE.LOG_USER || (ReportViewFilter.m_lstEvtTypeInfo[i].m_nType & LOG_TYPE.LOG_SYSTEM) == LOG_TYPE.LOG_SYSTEM)
                        {
                            ReportViewFilter.m_lstDevUuid.Add(Guid.Empty);
                            break;
                        }
                    }
                }

                if (m_LiveSideMenu.EvtSearchPanel.GetKeywordStatusChecked)
                    ReportViewFilter.m_strKeyword = m_LiveSideMenu.EvtSearchPanel.GetKeyWordText;

                // The report covers both unconfirmed and user-confirmed events, combined with a
                // bitwise OR.
                ReportViewFilter.m_nStatus = ConfirmStatus.NOTCONFIRMED;
                ReportViewFilter.m_nStatus |= ConfirmStatus.USERCONFIRMED;
                
                // This replaces the event-type list built above with a fresh one from the same
                // tree, after the Guid.Empty check has already used the first list.
                ReportViewFilter.m_lstEvtTypeInfo = GetLogTypeInfo(m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes);
                ReportViewFilter.m_bReport = true;
            }
            return ReportViewFilter;
        }
    }
}
