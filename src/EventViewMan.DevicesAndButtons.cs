/*
 * Helpers and UI handlers for the event viewer form: resolving device, alarm, sensor and EPOS
 * selections into request id lists, writing log rows to CSV, and reacting to its buttons and
 * thumbnails. Most lookups go through m_DataCenter, and most actions are sent to the server as a
 * RequestObj through Request. m_bSeclectedRealtimeTab decides whether the live tab objects or the
 * search tab objects are read and reset. Playback requests started from thumbnails share m_bWait
 * and m_PlaybackQueryQueue under waitLocker with the search-data delete button, so only one event
 * action request is started at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Timers;
using System.Diagnostics;
using System.Globalization;

using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using DllGoogleMapViewerMan;
using ReportLib;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        /// <summary>
        /// Merges four selection lists into one id list for a request. An id that is itself in
        /// AllChekcedDevice is emitted as is. Any other id is used as is when it appears in
        /// DeviceLists; otherwise its parent from m_DataCenter is used, and nothing is emitted when
        /// that parent is fully checked. Example: device list [C1, C2], both children of unchecked
        /// parent P and neither in DeviceLists, gives [P, C1, C2], because P is emitted only once.
        /// The ref lists are only read here.
        /// </summary>
        public List<Guid> CombineUIDLists(ref List<Guid> lstDeviceUID,
                                          ref List<Guid> lstAlarmOut,
                                          ref List<Guid> lstSensor,
                                          ref List<Guid> lstEpos,
                                          List<Guid> AllChekcedDevice,
                                          List<Guid> DeviceLists)
        {
            // lstNewUid is the result in insertion order; lstCheckedUid records ids already
            // handled so a parent is added to the result at most once.
            List<Guid> lstNewUid = new List<Guid>();
            List<Guid> lstCheckedUid = new List<Guid>();

            for (int i = 0; i < lstDeviceUID.Count; i++)
            {
                // No Contains check on this path, so a checked device listed twice in lstDeviceUID
                // is emitted twice.
                if (AllChekcedDevice.Contains(lstDeviceUID[i]))
                {
                    lstNewUid.Add(lstDeviceUID[i]);
                    lstCheckedUid.Add(lstDeviceUID[i]);
                    continue;
                }
                else
                {
                    Guid tempDeviceID = Guid.Empty;
                    bool bFindDevice = false;
                    // bFindDevice marks whether the id is a device in its own right (true) or a
                    // child that is grouped under its parent (false).
                    if (DeviceLists.Contains(lstDeviceUID[i]))
                    {
                        tempDeviceID = lstDeviceUID[i];
                        bFindDevice = true;
                    }
                    else
                    {
                        tempDeviceID = m_DataCenter.GetParentUuid(lstDeviceUID[i]);
                        bFindDevice = false;
                    }

                    // A checked parent covers this child, so the id is only recorded as handled
                    // and nothing is added to the result.
                    if (AllChekcedDevice.Contains(tempDeviceID))
                    {
                        if (!lstCheckedUid.Contains(tempDeviceID))
                        {
                            lstCheckedUid.Add(tempDeviceID);
                        }
                    }
                    else
                    {
                        if (!lstCheckedUid.Contains(tempDeviceID))
                        {
                            lstCheckedUid.Add(tempDeviceID);
                            lstNewUid.Add(tempDeviceID);
                        }
                        // Only a child resolved through its parent is appended after it; a device
                        // found in DeviceLists was already added as tempDeviceID just above.
                        if (bFindDevice == false)
                        {
                            lstNewUid.Add(lstDeviceUID[i]);
                        }
                    }
                }
            }
            
            // Alarm outs that are checked, or that appear in DeviceLists, add nothing in this
            // loop. Any other alarm out is resolved to its parent, skipped when that parent is
            // checked, and otherwise emitted after the parent, which is added only if not yet
            // handled.
            for (int j = 0; j < lstAlarmOut.Count; j++)
            {
                if (AllChekcedDevice.Contains(lstAlarmOut[j]))
                {
                    continue;
                }
                else
                {
                    Guid tempAlarmOutID = Guid.Empty;
                    if (DeviceLists.Contains(lstAlarmOut[j]))
                    {
                        tempAlarmOutID = lstAlarmOut[j];
                    }
                    else
                    {
                        tempAlarmOutID = m_DataCenter.GetParentUuid(lstAlarmOut[j]);
                        if (AllChekcedDevice.Contains(tempAlarmOutID))
                        {
                            continue;
                        }
                        if (!lstCheckedUid.Contains(tempAlarmOutID))
                        {
                            lstCheckedUid.Add(tempAlarmOutID);
                            lstNewUid.Add(tempAlarmOutID);
                        }
                        lstNewUid.Add(lstAlarmOut[j]);
                    }
                }

            }
            
            // Sensors follow the same rule as alarm outs: only ids resolved through an unchecked
            // parent are emitted, parent first.
            for (int j = 0; j < lstSensor.Count; j++)
            {
                if (AllChekcedDevice.Contains(lstSensor[j]))
                {
                    continue;
                }
                else
                {
                    Guid tempSensorID = Guid.Empty;
                    if (DeviceLists.Contains(lstSensor[j]))
                    {
                        tempSensorID = lstSensor[j];
                    }
                    else
                    {
                        tempSensorID = m_DataCenter.GetParentUuid(lstSensor[j]);

                        if (AllChekcedDevice.Contains(tempSensorID))
                        {
                            continue;
                        }
                        if (!lstCheckedUid.Contains(tempSensorID))
                        {
                            lstCheckedUid.Add(tempSensorID);
                            lstNewUid.Add(tempSensorID);
                        }

                        lstNewUid.Add(lstSensor[j]);
                    }
                }
            }

            // EPOS ids follow the same parent-first rule as alarm outs and sensors.
            for (int j = 0; j < lstEpos.Count; j++)
            {
                if (AllChekcedDevice.Contains(lstEpos[j]))
                {
                    continue;
                }
                else
                {
                    Guid tempEposID = Guid.Empty;
                    if (DeviceLists.Contains(lstEpos[j]))
                    {
                        tempEposID = lstEpos[j];
                    }
                    else
                    {
                        tempEposID = m_DataCenter.GetParentUuid(lstEpos[j]);

                        if (AllChekcedDevice.Contains(tempEposID))
                        {
                            continue;
                        }
                        if (!lstCheckedUid.Contains(tempEposID))
                        {
                            lstCheckedUid.Add(tempEposID);
                            lstNewUid.Add(tempEposID);
                        }

                        lstNewUid.Add(lstEpos[j]);
                    }
                }
            }

            // Device entries come first, then alarm outs, sensors and EPOS ids, and every child
            // emitted through a parent comes after that parent.
            return lstNewUid;

        }

        /// <summary>
        /// Alarm out 장비의 경우 authorize thread에서 추가한 alarm in 장비도 같이 처리해줘야 한다.
        /// 서버에서 alarm in device의 event를 올려주게끔 하면 처리할 수 있지만, release 를 앞두고 있기 때문에 client에서 같이 처리해 주고자 한다.
        /// </summary>
        /// <param name="List">alarm out device id 가 들어있다.</param>
        public void AddAlarmInAlarmOut(List<Guid> List)
        {
            // Scans the caller's list and gathers alarm sensor ids. A channel whose type is
            // exactly Recorder contributes its own sensors and is remembered. A Camera contributes
            // the sensors of its parent device, unless that parent appeared earlier in the list as
            // a Recorder, so the skip depends on list order.
            List<Guid> lstTempAlarmOut = new List<Guid>();
            List<Guid> lstTempAlarmIn = new List<Guid>();
            BaseUnit targetDevice = null;
            for (int i = 0; i < List.Count; i++)
            {
                targetDevice = m_DataCenter.GetChannel(List[i]);
                if (targetDevice != null)
                {
                    if (targetDevice.GetType() == typeof(Recorder))
                    {
                        List<Guid> lstAlarmSensor = GetAlarmSensorFromDevice(targetDevice.Uuid);
                        lstTempAlarmOut.Add(targetDevice.Uuid);
                        for (int j = 0; j < lstAlarmSensor.Count; j++)
                        {
                            lstTempAlarmIn.Add(lstAlarmSensor[j]);
                        }
                    }
                    else if (targetDevice is Camera)
                    {
                        if (lstTempAlarmOut.Contains(targetDevice.ParentUuid))
                        {
                            continue;
                        }
                        List<Guid> lstAlarmSensor = GetAlarmSensorFromDevice(targetDevice.ParentUuid);
                        for (int j = 0; j < lstAlarmSensor.Count; j++)
                        {
                            lstTempAlarmIn.Add(lstAlarmSensor[j]);
                        }
                    }
                }
            }
            // The gathered ids are appended to the caller's list only after the scan, so the loop
            // runs only over the original entries and the new alarm-in ids are not expanded again.
            for (int i = 0; i < lstTempAlarmIn.Count; i++)
            {
                List.Add(lstTempAlarmIn[i]);
            }
        }

        /// <summary>
        /// uid 에 해당하는 채널이 Relay(alarm out) 이면 그 객체를 돌려준다.
        /// </summary>
        /// <param name="uid">채널 uid</param>
        public CommonLib.Channels.Relay GetAlarmOutObject(Guid uid)
        {
            // Returns null for an unknown uid and for any channel whose runtime type is not
            // exactly Relay, subclasses included.
            CommonLib.Channels.Relay item = null;
            BaseUnit bu = m_DataCenter.GetChannel(uid);
            if (bu != null && bu.GetType() == typeof(CommonLib.Channels.Relay))
            {
                return (CommonLib.Channels.Relay)bu;
            }
            return item;
        }


        /// <summary>
        /// Collects the Uuid of each MAN_SERVER channel that casts to ManagementServer; other
        /// entries are skipped, and the result is empty when none match.
        /// </summary>
        public List<Guid> GetSystemManagerID()
        {
            List<Guid> lstSysMan = new List<Guid>();
            List<BaseUnit> lstMan = m_DataCenter.GetChannelList(CHANNEL_TYPE.MAN_SERVER);
            for (int i = 0; i < lstMan.Count; i++)
            {
                CommonLib.Channels.ManagementServer ms = lstMan[i] as CommonLib.Channels.ManagementServer;

                if (ms != null)
                {
                    lstSysMan.Add(ms.Uuid);
                }
            }

            return lstSysMan;
        }

        /// <summary>
        /// 특정 채널 UID의 상위 UUID를 가져온다
        /// </summary>
        /// <param name="uid">자식 채널의 UID</param>
        public Guid GetParentUid(Guid uid)
        {
            // Returns Guid.Empty when no channel with this uid is known.
            BaseUnit item = m_DataCenter.GetChannel(uid);
            if (item != null)
            {
                return item.ParentUuid;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Turns one result row into a CSV row and writes it when m_csvWriter exists; otherwise the
        /// row is built and dropped. The row array is changed in place: null cells become "-" and
        /// any LOG_TYPE cell is replaced by the type text. Dates are formatted with m_nDateFormat
        /// and m_nTimeFormat and prefixed with a space. Every other cell is written with ToString.
        /// </summary>
        private void InsertCSVWriter(object[] row, string type)
        { 
            CsvWriter.CsvRow l_Row = new CsvWriter.CsvRow();

            int nRow = row.Length;
            for (int i = 0; i < nRow; i++)
            {
            
                // The null replacement must come first, because calling GetType on a null cell
                // would throw a NullReferenceException.
                if (row[i] == null)
                    row[i] = "-";
                // After this replacement the cell is a string, so it falls through to the ToString
                // branch below.
                if (row[i].GetType() == typeof(LOG_TYPE))
                {
                    row[i] = type;
                }

                if (row[i].GetType() == typeof(DateTime))
                {
                    DateTime l_Now = (DateTime)row[i];
                    // DateTime.MinValue (year 1) and every year up to 1970 are written as "-". For
                    // example, a value in 1970 gives "-" and a value in 1971 is formatted.
                    if (l_Now.Year == 1 || l_Now.Year <= 1970)
                    {
                        l_Row.Add("-");
                        continue;
                    }

                    string strData = SystemControl.ConvertDateTimeFormat((DateTime)row[i], m_nDateFormat, m_nTimeFormat);
                    l_Row.Add(' ' + strData);
                }
                else
                {
                    l_Row.Add(row[i].ToString());
                }
            }
            // The line text is set to a comma before the row is handed to the writer.
            l_Row.m_strLineText = ",";
            if (m_csvWriter != null)
            {
                m_csvWriter.WriteRow(l_Row);
            }

        }

        /// <summary>
        /// Only the tag holder of the active tab is reset; the other tab keeps its selection.
        /// </summary>
        private void InitCurrentTag()
        {
            if(m_bSeclectedRealtimeTab)
            {
                m_LiveEventShowInfo.InitTag();
            }
            else
            {
                m_SearchEventShowInfo.InitTag();
            }
        }

        /// <summary>
        /// Reads the selected log tag from the active tab. With no selection it shows popup 1 and
        /// sends nothing. Otherwise it sends a LOG_CONTACT request with m_bHistory set and the
        /// tag's log uid. m_HistoryLog is assigned before Request is called.
        /// </summary>
        private void m_btnHistory_BtnClick(object sender, EventArgs e)
        {           
            LogQuery filter = new LogQuery();
            filter.m_bHistory = true;
            EventLogTagObj item = null;

            if (m_bSeclectedRealtimeTab)
            {
                item = m_LiveEventShowInfo.GetTag();
            }
            else
            {
                item = m_SearchEventShowInfo.GetTag();
            }

            if (item == null)
            {
                ShowMessagePopUp(1);
                return;
            }

            filter.m_nLogUID = item.m_nLogUid;
            RequestObj request = new RequestObj(REQ_TYPE.LOG_CONTACT);            
            m_HistoryLog = item.CurrentLog;
            request.m_lstData.Add(filter);
           
            Request(ref request);          

        }

        /// <summary>
        /// The single flag m_bIsLock drives the button toggle, the live list scroll lock and the
        /// thumbnail fixed scroll, so all four stay in the same state.
        /// </summary>
        private void ScrollLockBt_Click(object sender, EventArgs e)
        {
            if (!m_bIsLock)
            {
                m_bIsLock = true;
                m_btnScrollLock.ButtonToggled = true;
                m_LiveEventListView.ScrollLock = true;
                m_ThumbnailList.IsFixScroll = true;
            }
            else
            {
                m_bIsLock = false;
                m_btnScrollLock.ButtonToggled = false;
                m_LiveEventListView.ScrollLock = false;
                m_ThumbnailList.IsFixScroll = false;
            }
        }

        /// <summary>
        /// Turning thumbnails off clears every thumbnail and collapses the panel. Each click writes
        /// the new state to the INI file as "1" or "0".
        /// </summary>
        private void ThumbnailListBt_Click(object sender, EventArgs e)
        {
            m_btnThumbnailList.ButtonToggled = !m_btnThumbnailList.ButtonToggled;
            if (!m_btnThumbnailList.ButtonToggled)
            {
                m_ThumbnailList.DeleteAllThumbnail();
                m_LiveSplitContainer.Panel1Collapsed = true;
            }
            else
            {
                m_LiveSplitContainer.Panel1Collapsed = false;
            }
            UI_INI_CONFIG.SetIniValue("EVENT_VIEWER", "THUMBNAIL_BUTTONTOGGLED", m_btnThumbnailList.ButtonToggled ? "1" : "0");
       }

        /// <summary>
        /// Wraps the filter in a LOG_CONTACT request and passes the query type as its int value in
        /// m_nParam.
        /// </summary>
        private void RequestXML(LogQuery filter, LogQueryType queryType)
        {
            RequestObj request = new RequestObj(REQ_TYPE.LOG_CONTACT);

            request.m_lstData.Add(filter);
            request.m_nParam = (int)queryType;

            Request(ref request);
        }

        /// <summary>
        /// Removes every non-empty device id that GetAssignedDevice does not find in the site
        /// table; Guid.Empty entries are kept. Example: [A, B, C] with B unassigned removes B at i
        /// = 1, and i-- makes the loop look at slot 1 again, which now holds C.
        /// </summary>
        private void CheckConnectedDeviceForReport(ref LogQuery filter)
        {
            if (filter.m_lstDevUuid.Count != 0)
            {
                for (int i = 0; i < filter.m_lstDevUuid.Count; i++)
                {
                    if (filter.m_lstDevUuid[i] != Guid.Empty)
                    {
                        bool isConnected = GetAssignedDevice(filter.m_lstDevUuid[i]);
                        if (isConnected == false)
                        {
                            Guid tmpGuid = filter.m_lstDevUuid[i];
                            filter.m_lstDevUuid.Remove(tmpGuid);
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses only the first VSM configuration's site table. Returns true when any channel node
        /// carries this uid, and false when no VSM configuration exists.
        /// </summary>
        public bool GetAssignedDevice(Guid uid)
        {
            List<BaseConfig> lstConfigList = m_DataCenter.GetConfigList(CONFIGURATION_TYPE.VSM);
            if (lstConfigList == null || lstConfigList.Count == 0 )
            {
                return false;
            }

            SiteTable site = m_DataCenter.GetSiteTable(lstConfigList[0].Uuid);

            List<SiteTable.ChannelNode> all = site.List;
            List<SiteTable.ChannelNode> result = all.FindAll(
                delegate(SiteTable.ChannelNode ch)
                {
                    return ch.m_Uuid == uid;
                }
            );

            if (result != null)
            {
                if (result.Count > 0)
                {

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// With the global console option set, the report is requested from the server using the
        /// current filter. Otherwise the rows now in the search list are taken as a snapshot.
        /// m_lstEventLogTag is cleared first so repeated reports do not accumulate, and each
        /// EventLogTagObj row tag is added through Copy(). The tags are then handed to a new
        /// ReportForm, and rows whose Tag is not an EventLogTagObj are skipped.
        /// </summary>
        public void ShowReport()
        {
            //Check Global Console
            if (INI_VALUE.CONSOLE_USEGOPGUI == true)
            {
                LogQuery filter = GetFilterOptionFromEventView();
                RequestXML(filter, LogQueryType.LOGQUERYTYPE_REPORT);
            }
            else
            {
                m_lstEventLogTag.Clear();
                for (int i = 0; i < m_EventSearchListView.RowCount; i++)
                {
                    EventLogTagObj tmpObj = m_EventSearchListView.GetRowByIndex(i).Tag as EventLogTagObj;
                    if (tmpObj != null)
                    {
                        EventLogTagObj itemTagobj = tmpObj.Copy();
                        m_lstEventLogTag.Add(itemTagobj);
                    }
                }
                m_ReportForm = new ReportForm(m_lstEventLogTag, m_ReportInfo);
                m_ReportForm.ShowReport();
            }
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            //wpf로 제작된 google map 의 위치 조정
            if (m_winGoogleControl != null)
            {
                // Location is already updated when OnMove runs, so the map control gets the form's
                // new position.
                m_winGoogleControl.OnMoveEvent(this.Location);
            }
        }

        /// <summary>
        /// Clears the pending playback queue and releases m_bWait under the same lock the thumbnail
        /// double-click uses, so a later double-click starts its request at once instead of
        /// queueing. The display is then reset, thumbnails are cleared and both paging buttons are
        /// disabled.
        /// </summary>
        private void SearchDataDelBt_Click(object sender, EventArgs e)
        {
            lock (waitLocker)
            {
                if (m_PlaybackQueryQueue.Count > 0)
                {
                    m_PlaybackQueryQueue.Clear();
                }

                m_bWait = false;
            }

            InitDisplay(true);
            m_ThumbnailList.DeleteAllThumbnail();

            m_btRightList.Enabled = false;
            m_btLeftList.Enabled = false;
        }

        /// <summary>
        /// When called off the UI thread, Invoke reruns this method synchronously on the UI thread.
        /// Playback is closed first, then the active tab is reset, then the confirmation controls
        /// and info labels. On the live tab a failure in m_LogManager.Clear is only traced, so the
        /// rest of the reset still runs.
        /// </summary>
        private void InitDisplay(bool bResetListView)
        {
            if (this.InvokeRequired)
            {
                DelePlayBackUIEnable d = new DelePlayBackUIEnable(InitDisplay);
                this.Invoke(d, bResetListView);
            }
            else
            {
                MediaCloseByUser(true);

                if (m_bSeclectedRealtimeTab)
                {
                    if (bResetListView)
                    {
                        try
                        {
                            m_LogManager.Clear();
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine(string.Format("[Log Clear Err] {0}", e));
                        }
                    }
                    m_LiveEventShowInfo.InitAll();
                }
                else
                {
                    if (m_btLeftList.Enabled == false)
                    { // Search 조건절 초기화: (#127106)
                        m_bEvtSearched = false;
                    }
                    if (bResetListView)
                    {
                        m_EventSearchListView.Clear();
                        m_LogManager.InitEventTypeTreeText();
                        SearchEvtCount.ClearAll();
                        // The same "0" text is passed for all three page count fields.
                        string zero = 0.ToString();
                        MakeListPageCount(zero, zero, zero);
                        // Clearing the search list also stops any sequential playback running over
                        // its rows.
                        if (m_seqPlayBack.m_bIsSeqPlay == true)
                        {
                            StopSeqPlay();
                        }
                    }

                    m_SearchEventShowInfo.InitAll();
                }

                // The confirmation controls return to their disabled starting state on both tabs.
                m_cbConfirmMsgKind.SelectedIndex = 0;
                m_txtConfirmMsg.Text = "";
                m_txtConfirmMsg.Enabled = false;
                m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();
                m_btConfirm.Enabled = false;
                m_cbConfirmMsgKind.Enabled = false;
                m_cbLinkedCamera.Clear();

                m_lbStatusText.Text = "";
                m_lbTimeText.Text = "";
                m_lbUserNameText.Text = "";
                m_lbDeviceInfoText.Text = "";
                m_lbEvtTypeText.Text = "";
                m_lbEvtTypeText.Refresh();

            }
        }

        /// <summary>
        /// Only a channel whose type is exactly Recorder gives a name. When
        /// m_nViewCameraNameOfDevice is 0 it returns Name, any other value returns Name2, and every
        /// other case returns "".
        /// </summary>
        public string GetDeviceName(Guid uid)
        {
            BaseUnit bu = m_DataCenter.GetChannel(uid);
            if (bu != null && bu.GetType() == typeof(Recorder))
            {
                Recorder device = (Recorder)bu;
                if (device != null)
                {
                    if (m_nViewCameraNameOfDevice == 0)
                    {
                        return device.Name;
                    }
                    return device.Name2;
                }
                return "";
            }
            return "";
        }

        /// <summary>
        /// Same name choice as GetDeviceName with the peer address appended in parentheses, as
        /// "Name(address)". Cameras are passed to GetCameraName, and any other channel returns "".
        /// </summary>
        public string GetDeviceNamestrNameExt(Guid uid)
        {
            BaseUnit bu = m_DataCenter.GetChannel(uid);
            if (bu != null && bu.GetType() == typeof(Recorder))
            {
                Recorder device = bu as Recorder;
                if (device != null)
                {
                    if (m_nViewCameraNameOfDevice == 0)
                    {
                        return device.Name + '(' + device.PeerAddress + ")";
                    }
                    return device.Name2 + '(' + device.PeerAddress + ")";
                }
                return "";
            }
            else if (bu != null && bu is Camera)
            {
                return GetCameraName(uid);
            }
            return "";
        }

        private void EventViewMan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled only when ShowViewer returns 25; it is called on every close
            // attempt, and any other value lets the form close.
            if (base.ShowViewer(MAN_TYPE.VIEWER, false) == 25)
            {
                e.Cancel = true;
            }
        }

        private void m_ckAutoMonthlyReport_Click(object sender, EventArgs e)
        {
            // Works from m_bisTimerOn as it was before the click. Turning on sends param 1 and,
            // when no scheduled filter is stored yet, saves the current view filter. Turning off
            // sends param 0. The flag is flipped only after Request returns and is then saved
            // through SetTimerRegValue.
            RequestObj request = new RequestObj(REQ_TYPE.REQ_EVENT_AUTO_MONTHLY_REPORT);
            if (m_bisTimerOn == false)
            {
                m_ckAutoMonthlyReport.Checked = true;
                request.m_nParam = 1;
                if (m_ScheduledReportMan.GetFiterOptionForScheduledReport() == null)
                {
                    LogQuery filter = GetFilterOptionFromEventView();
                    m_ScheduledReportMan.SetFilterOptionForScheduledReport(filter);
                }
            }
            else if (m_bisTimerOn == true)
            {
                m_ckAutoMonthlyReport.Checked = false;
                request.m_nParam = 0;
            }
            Request(ref request);
            m_bisTimerOn = m_bisTimerOn ? false : true;
            m_ScheduledReportMan.SetTimerRegValue(m_bisTimerOn);
        }

        private void m_btnSetFilter_BtnClick(object sender, EventArgs e)
        {
            // A failure to store the filter is only traced, and the click has no other effect.
            try
            {
                m_ReportMan.SetFilterOptionForScheduledReport(GetFilterOptionFromEventView());
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Save LogQuery object faild: {0}", ex.ToString()));
            }
        }

        private void m_btnGetFilter_BtnClick(object sender, EventArgs e)
        {
            // Restores the search panel from the saved filter and returns early when nothing is
            // saved. Time index: a non-local filter gives 0, a local client time gives 1 and local
            // client UTC gives 2; any other local type leaves the index unchanged.
            LogQuery filter = m_ReportMan.GetFiterOptionForScheduledReport();
            if (filter == null)
            {
                return;
            }
            m_nPage = filter.m_nResStartIndex;
            if (filter.m_bLocalTime)
            {
                if (filter.m_nTimeType == CONFIRM_TIME_TYPE.CONFIRM_TIME_CLIENT)
                {
                    m_LiveSideMenu.EvtSearchPanel.TimeIndex = 1;
                }
                else if (filter.m_nTimeType == CONFIRM_TIME_TYPE.CONFIRM_TIME_CLIENT_UTC)
                {
                    m_LiveSideMenu.EvtSearchPanel.TimeIndex = 2;
                }
            }
            else
            {
                m_LiveSideMenu.EvtSearchPanel.TimeIndex = 0;
            }
            // Only the top-level device nodes are unchecked here.
            for (int i = 0; i < m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes.Count; i++)
            {
                m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes[i].Checked = false;
            }
            if (filter.m_lstDevUuid.Count != 0)
            {
                for (int i = 0; i < filter.m_lstDevUuid.Count; i++)
                {
                    // Nodes are found by key, the device Guid as text, searching all levels. Only
                    // the first match is checked, and saved ids with no node are ignored.
                    TreeNode[] deviceNode = m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes.Find(System.Convert.ToString(filter.m_lstDevUuid[i]), true);
                    if (deviceNode.Length != 0)
                    {
                        deviceNode[0].Checked = true;
                    }
                }
            }
            SetCheckNodes(m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes);
            // Start and end are restored to whole seconds; milliseconds are dropped.
            m_LiveSideMenu.EvtSearchPanel.SetStartTimeCalendar(filter.m_tStart.Year, filter.m_tStart.Month, filter.m_tStart.Day);
            m_LiveSideMenu.EvtSearchPanel.SetStartTimeDateTime(filter.m_tStart.TimeOfDay.Hours, filter.m_tStart.TimeOfDay.Minutes, filter.m_tStart.TimeOfDay.Seconds);
            m_LiveSideMenu.EvtSearchPanel.SetEndTimeCalendar(filter.m_tEnd.Year, filter.m_tEnd.Month, filter.m_tEnd.Day);
            m_LiveSideMenu.EvtSearchPanel.SetEndTimeDateTime(filter.m_tEnd.TimeOfDay.Hours, filter.m_tEnd.TimeOfDay.Minutes, filter.m_tEnd.TimeOfDay.Seconds);
        }

        private void m_btnManualReport_BtnClick(object sender, EventArgs e)
        {
            ShowReport();
        }

        private void SearchBtn_Click(object sender, EventArgs e)
        {
            // Ignored during repeat playback. Otherwise m_PlayBackRecTime is brought in line with
            // the player's current date. If unset (month 0), only the date is copied and the
            // stored hour, minute and second are kept. If the year, month or day differs, the date
            // is copied and the time is set to midnight. If the date matches, it is left alone.
            if (m_bRepeatPlayBack == true)
                return;

            if (m_PlayBackRecTime.wMonth == 0)
            {
                m_PlayBackRecTime.wYear = m_CurrentPlayerInfo.timestamp.wYear;
                m_PlayBackRecTime.wMonth = m_CurrentPlayerInfo.timestamp.wMonth;
                m_PlayBackRecTime.wDay = m_CurrentPlayerInfo.timestamp.wDay;
            }
            else
            {
                if (m_PlayBackRecTime.wYear != m_CurrentPlayerInfo.timestamp.wYear)
                {
                    m_PlayBackRecTime.wYear = m_CurrentPlayerInfo.timestamp.wYear;
                    m_PlayBackRecTime.wMonth = m_CurrentPlayerInfo.timestamp.wMonth;
                    m_PlayBackRecTime.wDay = m_CurrentPlayerInfo.timestamp.wDay;
                    m_PlayBackRecTime.wHour = 0;
                    m_PlayBackRecTime.wMinute = 0;
                    m_PlayBackRecTime.wSecond = 0;
                }
                else
                {
                    if (m_PlayBackRecTime.wMonth != m_CurrentPlayerInfo.timestamp.wMonth)
                    {
                        m_PlayBackRecTime.wYear = m_CurrentPlayerInfo.timestamp.wYear;
                        m_PlayBackRecTime.wMonth = m_CurrentPlayerInfo.timestamp.wMonth;
                        m_PlayBackRecTime.wDay = m_CurrentPlayerInfo.timestamp.wDay;
                        m_PlayBackRecTime.wHour = 0;
                        m_PlayBackRecTime.wMinute = 0;
                        m_PlayBackRecTime.wSecond = 0;
                    }
                    else
                    {
                        if (m_PlayBackRecTime.wDay != m_CurrentPlayerInfo.timestamp.wDay)
                        {
                            m_PlayBackRecTime.wYear = m_CurrentPlayerInfo.timestamp.wYear;
                            m_PlayBackRecTime.wMonth = m_CurrentPlayerInfo.timestamp.wMonth;
                            m_PlayBackRecTime.wDay = m_CurrentPlayerInfo.timestamp.wDay;
                            m_PlayBackRecTime.wHour = 0;
                            m_PlayBackRecTime.wMinute = 0;
                            m_PlayBackRecTime.wSecond = 0;
                        }
                    }
                }
            }

            // If the player timestamp also had month 0, no media request is sent.
            if (m_PlayBackRecTime.wMonth != 0) // 0 == Invalid Time
            {
                DateTime gotoTime = m_GotoTimePicker.GetTime();
                // The date comes from m_PlayBackRecTime and the time of day from the go-to picker,
                // at whole seconds.
                SYSTEM_TIME seekTime = new SYSTEM_TIME(m_PlayBackRecTime.wYear, m_PlayBackRecTime.wMonth, m_PlayBackRecTime.wDay, gotoTime.Hour, gotoTime.Minute, gotoTime.Second, 0);

                // A paused player is sent PAUSE with the current m_nSpeed and the pause flag is
                // cleared; otherwise PLAY is sent at speed 1.
                if (m_bIsPaused)
                {
                    m_bIsPaused = false;
                    Reqeust_MediaControl(MEDIA_CONTROL.PAUSE, m_nSpeed, seekTime);
                }
                else
                {
                    Reqeust_MediaControl(MEDIA_CONTROL.PLAY, 1, seekTime);
                }
            }

            // Thread.Sleep blocks the calling UI thread for COUNT_LOG_BACKUP milliseconds.
            Thread.Sleep(COUNT_LOG_BACKUP);
        }

        private void m_txtConfirmMsg_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once the text reaches 255 characters, every typed key except Backspace is swallowed.
            if (m_txtConfirmMsg.Text.Length >= 255)
            {
                if (e.KeyChar == (int)Keys.Back)
                {
                    return;
                }
                e.Handled = true;
            }
         
        }

        private void m_btnGISLeft_BtnClick(object sender, EventArgs e)
        {
            // Acts only during unfinished sequential playback and does nothing on the first row;
            // otherwise it plays backward one step with m_bGISLeft set.
            if (m_seqPlayBack.m_bIsFinishNormalPaly) return;
            if (m_seqPlayBack.m_bIsSeqPlay == false) return;

            int nRowIdx = m_seqPlayBack.GetRowIndex;
            if (nRowIdx == 0) return;

            m_seqPlayBack.m_bReverse = true;
            m_seqPlayBack.m_bIsFinishNormalPaly = false;
            m_seqPlayBack.m_bGISLeft = true;
            PlaySequential();
        }         

        private void GISRight_BtnClick(object sender, EventArgs e)
        {           
            if (m_seqPlayBack.m_bIsFinishNormalPaly) return;
            if (m_seqPlayBack.m_bIsSeqPlay == false) return;
            
            int nRowIdx = m_seqPlayBack.GetRowIndex;
            int nSelectedCount = m_seqPlayBack.GetSelectedRowCount;
            // Does nothing on the last selected row; for example, with 3 selected rows, index 2
            // stops here.
            if (nRowIdx + 1 == nSelectedCount) return;
            m_seqPlayBack.m_bReverse = false;
            m_seqPlayBack.m_bIsFinishReversePlay = false;

            PlaySequential();
        }

        static private float GetFloatNumber(string str)
        {
            // The invariant culture makes "1.5" parse as 1.5 on any system locale. A null string
            // gives 0, and text that is not a number throws FormatException.
            return Convert.ToSingle(str, CultureInfo.InvariantCulture);
        }

        private void m_btnEventLogBackup_Click(object sender, EventArgs e)
        {
            // The location handler is called with null sender and args, so it must not depend on
            // either.
            m_btnSelectBackupLocation_Click(null, null);
        }

        private void ReportFromServer_Click(object sender, EventArgs arg)
        {
            // The XMLManager is created once from the registry DB path and then reused by later
            // clicks.
            string dbPath = CommUtil.GetDBFilePathRegValue();
            if (m_DbMan == null)
            {
                m_DbMan = new XMLManager(dbPath);
            }
            LogInInfo loginInfo = m_DbMan.GetLogInInfo();

            string port = "";
            port = CommUtil.GetRegValueEx("Common", "SMPort");

            // "No Value" is what the registry helper returns when SMPort is missing; port 9999 is
            // then used.
            if (port.Equals("No Value"))
            {
                port = "9999";
            }


            // The URL is built from the login address, the port and a fixed report path, and each
            // click opens a new report window.
            string urlString = "http://" + loginInfo.m_strAddress + ":" + port + "/newreport/report_main";
            ReportFromServer reportFromSerer = new ReportFromServer(urlString);
            reportFromSerer.SetHeaderText(m_CommonLanguage.GetText("IDS_CMS_VIEW_REPORT"));
            reportFromSerer.Show();
        }

        private void ThumbnailList_ThumbnailDoubleClick(object sender, EventArgs e)
        {
            // Thumbnails without a log tag are ignored, and sequential playback is turned off
            // before anything else.
            EventLogTagObj logTag = ((CustomThumbnail)sender).ThumbnailObj.EvtlogTag;
            if (logTag == null)
            {
                return;
            }

            m_seqPlayBack.m_bIsSeqPlay = false;
            // Events that cannot be played back close the current playback and send no request.
            if (EventCommonLib.IsAbleToPlayBackEvent(logTag.m_strStatus, logTag.m_nType) == false)
            {
                MediaCloseByUser(true);
                return;
            }
            
            bSelectedOvelapCombo = false;
            m_bPlaybackSelectedTab = m_bSeclectedRealtimeTab;

            //Queue에 추가 
            lock (waitLocker)
            {
                // The check and set of m_bWait happen together under waitLocker, so only one
                // caller starts a request. Others are queued while one is in flight.
                if (m_bWait)
                {
                    m_PlaybackQueryQueue.Enqueue(logTag);
                    return;
                }
                else
                {
                    m_bWait = true;
                }
            }

            // Called after the lock is released, so waitLocker covers only the check and set.
            Req_GetEventAction(logTag, 5);
        }

        private void ThumbnailList_ViewThumbnailClick(object sender, EventArgs e)
        {
            // Reuses one preview form placed 80 pixels below the thumbnail's top-left corner. Near
            // the screen's right edge it is shifted left. Example: X 1800, width 400, screen right
            // at 1920 gives 2200 >= 1920, so X becomes 1800 - 400 + 120 = 1520.
            const int mouse_offset = 80;
            ThumbnailObject obj = ((CustomThumbnail)sender).ThumbnailObj;
            CustomThumbnail tbn = (CustomThumbnail)sender;
            Point point = tbn.PointToScreen(Point.Empty);
            m_ThumbnailList.bHover = true;
            Screen scr = Screen.FromControl(this);
            

            // Reading Handle creates the window handle, so MoveWindow can position the new form
            // before Show.
            if (m_ThumbnailPreviewForm == null)
            {
                m_ThumbnailPreviewForm = new CommonMessageForms.ThumbnailViewForm(m_ThumbnailList.ThumbnailSaveFolder, obj.strLogID, obj.strCameraName, obj.dtEventTime);
                m_ThumbnailPreviewForm.m_ParentForm = this;

                // Near the screen's right edge the preview opens to the left of the thumbnail.
                if ((point.X + m_ThumbnailPreviewForm.Width) >= (scr.Bounds.X + scr.Bounds.Width))
                {
                    Win32API.MoveWindow(m_ThumbnailPreviewForm.Handle, point.X - m_ThumbnailPreviewForm.Width + 120, point.Y + mouse_offset, m_ThumbnailPreviewForm.Width, m_ThumbnailPreviewForm.Height, true);
                }
                else
                {
                    Win32API.MoveWindow(m_ThumbnailPreviewForm.Handle, point.X, point.Y + mouse_offset, m_ThumbnailPreviewForm.Width, m_ThumbnailPreviewForm.Height, true);
                }
                
                m_ThumbnailPreviewForm.Show();
                m_ThumbnailPreviewForm.SetThumbnailImage(m_ThumbnailList.ThumbnailSaveFolder, obj.strLogID, obj.strCameraName, obj.dtEventTime);
            }
            else
            {
                // A form with a live handle is moved, brought forward and given the new image.
                if(m_ThumbnailPreviewForm.IsHandleCreated)
                {
                    if ((point.X + m_ThumbnailPreviewForm.Width) >= (scr.Bounds.X + scr.Bounds.Width))
                    {
                        Win32API.MoveWindow(m_ThumbnailPreviewForm.Handle, point.X - m_ThumbnailPreviewForm.Width + 120, point.Y + mouse_offset, m_ThumbnailPreviewForm.Width, m_ThumbnailPreviewForm.Height, true);
                    }
                    else
                    {
                        Win32API.MoveWindow(m_ThumbnailPreviewForm.Handle, point.X, point.Y + mouse_offset, m_ThumbnailPreviewForm.Width, m_ThumbnailPreviewForm.Height, true);
                    }
                    
                    m_ThumbnailPreviewForm.Activate();
                    m_ThumbnailPreviewForm.Show();
                    m_ThumbnailPreviewForm.SetThumbnailImage(m_ThumbnailList.ThumbnailSaveFolder, obj.strLogID, obj.strCameraName, obj.dtEventTime);
                }
                else
                {
                    // A form without a handle is disposed and replaced, and the new one is placed
                    // at the thumbnail's left edge.
                    m_ThumbnailPreviewForm.Dispose();
                    m_ThumbnailPreviewForm = null;
                    m_ThumbnailPreviewForm = new CommonMessageForms.ThumbnailViewForm(m_ThumbnailList.ThumbnailSaveFolder, obj.strLogID, obj.strCameraName, obj.dtEventTime);
                    Win32API.MoveWindow(m_ThumbnailPreviewForm.Handle, point.X, point.Y + mouse_offset, m_ThumbnailPreviewForm.Width, m_ThumbnailPreviewForm.Height, true);
                    m_ThumbnailPreviewForm.m_ParentForm = this;
                    m_ThumbnailPreviewForm.Show();
                    m_ThumbnailPreviewForm.SetThumbnailImage(m_ThumbnailList.ThumbnailSaveFolder, obj.strLogID, obj.strCameraName, obj.dtEventTime);
                }
            }
        }

    }
}
