/*
 * Switches the event viewer to the real-time tab, works out playback start times for logged
 * events, fills the event detail panel and its confirm controls, and gathers the checked units
 * from device trees. LiveTab_BtnClick stops sequence playback or clears pending playback queries,
 * saves the search tab's confirm input, re-syncs the four trees, and redraws the last live event
 * through ParseEventInfo. ParseEventInfo calls CheckEventConfirmPermission first and then
 * GetDeviceTime, storing the result in m_CurrentPlayerInfo. m_bSeclectedRealtimeTab decides which
 * list and which cached show-info object (live or search) these methods use. DeviceSelectionCheck
 * walks tree nodes through GetChildrenNode and GetObjectType to build GUID lists for a query.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.Linq;

using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls;
using CommonCustomControlLib.CustomControls.Event;

using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;

using SYSTEM_TIME = CommonLib.SYSTEM_TIME;
using DllGoogleMapViewerMan;
using CustomControls;

namespace DllEventViewMan
{
    public partial class EventViewMan : CommonCustomControlLib.DockingCustomForm
    {
        #region RealTime / Log Search Tab Button Method
        /// <summary>
        /// Does work only when the live tab is not already selected, so clicking it again while it
        /// is active changes nothing.
        /// </summary>
        private void LiveTab_BtnClick(object sender, EventArgs e)
        {
            if (m_bSeclectedRealtimeTab == false)
            {
                if (m_seqPlayBack.m_bIsSeqPlay)
                {
                    // StopSeqPlay runs on a separate thread. The UI thread does not wait for it to
                    // finish; it only pauses 100 ms before going on with the tab switch.
                    Thread stopThread = new Thread(StopSeqPlay);
                    stopThread.Start();
                    Thread.Sleep(100);
                }
                else
                {
                    // Both fields are reset inside one lock on waitLocker, so they change together
                    // for any code that takes the same lock. The media is then closed with the
                    // user flag set.
                    lock (this.waitLocker)
                    {
                        m_bWait = false;
                        m_PlaybackQueryQueue.Clear();
                    }
                    MediaCloseByUser(true);
                }

                // The scroll lock button is re-enabled, and its toggle state is set from m_bIsLock
                // so it shows the lock state kept from earlier.
                m_btnScrollLock.Enabled = true;
                if (m_bIsLock)
                {
                    m_btnScrollLock.ButtonToggled = true;
                }
                else
                {
                    m_btnScrollLock.ButtonToggled = false;
                }


                // Filter, report, backup, search and sequence-play buttons only apply to log
                // search, so they are disabled or hidden here.
                m_btnSetFilter.Enabled = false;
                m_btnGetFilter.Enabled = false;
                m_btnManualReport.Visible = false;
                m_btnEventLogBackup.Visible = false;
                m_btnEventSearch.Visible = false;
                m_btnSeqPlayCtrl.Enabled = false;

                // The delete button is right-aligned to the live panel's right edge, and the
                // scroll lock button sits just to its left. With docking both are pinned to y = 1;
                // otherwise they keep their current Y. Example: panel X 0, width 800, both buttons
                // 30 wide gives delete at x 770 and scroll lock at x 740.
                if (m_DataCenter.SysInfo.m_bUseDocking)
                {
                    m_btnSearchDataDelete.Location = new Point((m_LivePanel.Location.X + m_LivePanel.Width - m_btnSearchDataDelete.Width), 1);
                    m_btnScrollLock.Location = new Point(m_btnSearchDataDelete.Location.X - m_btnScrollLock.Width, 1);
                }
                else
                {
                    m_btnSearchDataDelete.Location = new Point((m_LivePanel.Location.X + m_LivePanel.Width - m_btnSearchDataDelete.Width), m_btnSearchDataDelete.Location.Y);
                    m_btnScrollLock.Location = new Point(m_btnSearchDataDelete.Location.X - m_btnScrollLock.Width, m_btnSearchDataDelete.Location.Y);
                }

              
                m_btnReportFromServer.Visible = false;
                // The side menu is made 10 px shorter than the live panel.
                m_LiveSideMenuPanel.Size = new Size(m_LiveSideMenuPanel.Width, m_LivePanel.Height - 10);

                // The search tab's confirm text and message-kind index are stored in
                // m_SearchEventShowInfo before the controls are disabled and later cleared, so
                // that input is kept.
                m_SearchEventShowInfo.m_strDescription = m_txtConfirmMsg.Text;
                m_SearchEventShowInfo.m_nComboIndex = m_cbConfirmMsgKind.SelectedIndex;

                m_txtConfirmMsg.Enabled = false;
                m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();
                m_btConfirm.Enabled = false;
                m_cbConfirmMsgKind.Enabled = false;

                // The event preset and search setting panels are hidden in live mode.
                m_LiveSideMenu.VisiblePanel(m_LiveSideMenu.EVENT_EVENTPRESET_TREE_INDEX, false);
                m_LiveSideMenu.VisiblePanel(m_LiveSideMenu.EVENT_SEARCH_SETTING_TREE_INDEX, false);

                // Check states of the device, sensor, alarm and POS trees are read before
                // SetAddedUID runs and written back after it.
                GetDeviceTreeCheckStatus(m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, TREE_TYPE.DEVICE);
                GetDeviceTreeCheckStatus(m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, TREE_TYPE.SENSOR);
                GetDeviceTreeCheckStatus(m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, TREE_TYPE.ALARM);
                GetDeviceTreeCheckStatus(m_LiveSideMenu.CustomPosTreeview.treeView.Nodes, TREE_TYPE.EPOS);

                SetAddedUID();
                SetDeviceTreeCheckStatus(m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, TREE_TYPE.DEVICE);
                SetDeviceTreeCheckStatus(m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, TREE_TYPE.SENSOR);
                SetDeviceTreeCheckStatus(m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, TREE_TYPE.ALARM);
                SetDeviceTreeCheckStatus(m_LiveSideMenu.CustomPosTreeview.treeView.Nodes, TREE_TYPE.EPOS);

                SetEventTypeTreeCheckStatus();

                // Setting m_bSeclectedRealtimeTab makes ParseEventInfo and
                // CheckEventConfirmPermission use the live list and m_LiveEventShowInfo from now
                // on.
                m_LogManager.UpdateEventTypeTreeText();
                m_LogManager.m_bRealTime = true;
                m_bSeclectedRealtimeTab = true;
                LiveTab.SetCheck(true);
                LogSearchTab.SetCheck(false);
                this.m_LiveSplitContainer.Visible = true;
                m_btnThumbnailList.Visible = true;
                // The thumbnail panel state comes from the UI INI file: "1" shows the panel and
                // toggles the button on, "0" collapses it and toggles it off, and any other value,
                // including an empty one, leaves both as they are.
                string thumbnailUITogState = CommonLib.UI_INI_CONFIG.GetInitValue("EVENT_VIEWER", "THUMBNAIL_BUTTONTOGGLED");
                if (thumbnailUITogState == "1")
                {
                    this.m_LiveSplitContainer.Panel1Collapsed = false;
                    m_btnThumbnailList.ButtonToggled = true;
                }
                else if (thumbnailUITogState == "0")
                {
                    this.m_LiveSplitContainer.Panel1Collapsed = true;
                    m_btnThumbnailList.ButtonToggled = false;
                }

                //hide event search list
                m_EventSearchListView.Visible = false;
                // Search list paging controls are hidden and all detail labels are blanked before
                // the cached live event is redrawn.
                m_btLeftList.Visible = false;
                m_btRightList.Visible = false;
                m_lbListPage.Visible = false;
                m_lbListPageTotal.Visible = false;
                m_lbListPageTotalNumber.Visible = false;
                m_lbUserNameText.Text = "";
                m_lbEvtTypeText.Text = "";
                m_lbDeviceInfoText.Text = "";
                m_lbStatusText.Text = "";
                m_lbTimeText.Text = "";
                m_lbEvtTypeText.Refresh();
                m_txtConfirmMsg.Text = "";

                // The linked camera list is emptied so no cameras from the search selection
                // remain.
                if (m_cbLinkedCamera.Count > 0)
                {
                    m_cbLinkedCamera.Clear();
                }

                // If a live event was shown before, ParseEventInfo redraws the detail labels from
                // it.
                if (m_LiveEventShowInfo.GetTag() != null)
                {
                    ParseEventInfo(m_LiveEventShowInfo.GetTag());
                }

                // The confirm kind and text are restored from m_LiveEventShowInfo after
                // ParseEventInfo has run, so they override whatever that call selected.
                m_cbConfirmMsgKind.SelectedIndex = m_LiveEventShowInfo.m_nComboIndex;
                m_txtConfirmMsg.Text = m_LiveEventShowInfo.m_strDescription;
                m_LiveEventListView.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Resizing only invalidates the live panel so it is repainted at its new size.
        /// </summary>
        private void FormBody_Resize(object sender, EventArgs e)
        {
            m_LivePanel.Invalidate();
        }

        #region Log Popup Methods
        #region POS Menu
        #region API - Get POS Time (POS Text File의 기록 시간에서 Timezone에 맞게 Conversion시켜서 return)
        /// <summary>
        /// API - Get POS Time (POS Text File의 기록 시간에서 Timezone에 맞게 Conversion시켜서 return)
        /// </summary>
        /// <param name="log">Log Data</param>
        /// <returns>Local Time (Timezone에 맞게 Conversion된 결과)</returns>
        public CommonLib.SYSTEM_TIME GetPosTime(CommonLib.Control.Log log)
        {
            // 해당 Device의 Timezone 받아오기
            CommonLib.TimeZoneInfo2 tzi = GetDeviceTzi(log.Uuid);
            // localTime stays at the default DateTime value unless the device has a time zone (tzi
            // is not null).
            DateTime localTime = new DateTime();
            CommonLib.SYSTEM_TIME result = new SYSTEM_TIME();

            // Log 발생 시간 (seconds-일단위)
            uint nSeconds = log.PlayTimeTick != 0 ? (uint)log.PlayTimeTick : (uint)log.m_nDeviceTime;

            // Timezone 지원
            if (tzi != null)
            {
                // With a device time zone, the seconds value is turned into a UTC DateTime and
                // converted into that zone with TimeZoneInfo.ConvertTime.
                DateTime utcTime = CommonLib.CommUtil.ConvertTimeTToDateTime(nSeconds, DateTimeKind.Utc);
                TimeZoneInfo OConvZone = tzi.GetTimeZoneInfo();
                localTime = TimeZoneInfo.ConvertTime(utcTime, OConvZone);
            }
            // Timezone 미지원
            else // local time - 운영체제에서 계산
            {
                // Without a device time zone, result is filled directly from the seconds value
                // converted as local time, and localTime is left at its default.
                DateTime utcTime = CommonLib.CommUtil.ConvertTimeTToDateTime(nSeconds, DateTimeKind.Local);
                result = new CommonLib.SYSTEM_TIME(utcTime.Year, utcTime.Month, utcTime.Day, utcTime.Hour, utcTime.Minute, utcTime.Second);
            }

            // The recorder starts as an empty placeholder with empty GUIDs, and Search_DeviceInfo
            // fills it by ref using the log unit's parent UID.
            CommonLib.Channels.Recorder recorder = new CommonLib.Channels.Recorder(Guid.Empty, Guid.Empty, CommonLib.Channels.RECORDER_TYPE.RECORDER);
            Search_DeviceInfo(GetParentUid(log.Uuid), ref recorder);

            // When the recorder has a time zone, result is rebuilt from localTime and bDST is set
            // from that zone. When it has none, result keeps the value set in the branches above.
            if (recorder != null)
            {
                if (recorder.m_TimeZone != null)
                {
                    result = new CommonLib.SYSTEM_TIME(localTime.Year, localTime.Month, localTime.Day, localTime.Hour, localTime.Minute, localTime.Second);
                    result.bDST = recorder.m_TimeZone.IsDaylightSavingTime(localTime) == true ? (byte)1 : (byte)0;
                }
            }
            else
            {
                // If Search_DeviceInfo leaves the recorder null, the log's own m_tTime is used and
                // DST is cleared.
                result = new CommonLib.SYSTEM_TIME(log.m_tTime.Year, log.m_tTime.Month, log.m_tTime.Day, log.m_tTime.Hour, log.m_tTime.Minute, log.m_tTime.Second);
                result.bDST = 0;
            }

            return result;
        }
        #endregion
        #endregion

        #region API - Get Device Time (재생시간 + 30초 계산)
        /// <summary>
        /// API - Get Device Time (재생시간 + 30초 계산)
        /// </summary>
        /// <param name="pcTime">선택된 Log의 PC Time</param>
        /// <param name="DeviceTime">Log의 Device Time</param>
        /// <param name="sysDeviceTime">Log의 Device Time (UTC+/-)</param>
        /// <returns>발생한 시간을 기준으로 재생시간 + 30초 계산</returns>
        /// <remarks>
        /// 기준 (발생한 시간은 실제 재생시간보다 30초 늦은 시간으로 가정)
        /// 1. 발생한 시간이 재생시간보다 과거인지 확인 (과거인 경우는 무조건 "발생한 시간 - 30초" 리턴
        /// 2. 현재시간이 재생시간보다 30초 이상 떨어져 있는 경우 (예, 현재시간이 12시, 발생한 시간 13시, 재생시간 10시 30분)
        ///    이미 현재시간보다 30초 바뀐 시간이 재생 되는 중이라 판단 - 재생시간 바로 조회, 미만인 경우는 첫번째처럼 처리.
        /// </remarks>
        public CommonLib.SYSTEM_TIME GetDeviceTime(System.DateTime pcTime, System.DateTime DeviceTime, CommonLib.SYSTEM_TIME sysDeviceTime, bool bEpos = false)
        {
            // The raw occurrence time is recorded in m_CurrentPlayerInfo before the start time is
            // worked out, so it is kept whichever branch returns.
            this.m_CurrentPlayerInfo.EventOccurTime = sysDeviceTime;

            // The current device clock is estimated by applying the PC-to-device offset to the
            // current time. Example: pcTime 10:00:10 and DeviceTime 10:00:00 give a 10 s offset,
            // so at 12:00:00 the device is taken to be at 11:59:50.
            if (pcTime >= DeviceTime)
            {
                TimeSpan timespan = pcTime - DeviceTime;                
                CommonLib.SYSTEM_TIME pcSaveTime = CommonLib.SYSTEM_TIME.Now;
                
                // The cast to int truncates fractional seconds of the offset.
                CommonLib.SYSTEM_TIME CurSystemTime = pcSaveTime.AddSeconds((int)timespan.TotalSeconds * (-1));
                
                // If the event is at least 30 s older than the estimated device time, playback
                // starts m_nSeqPlayPreTime seconds before it, or exactly at it for ePOS. Example:
                // pre time 10 s and event 11:00:00 give 10:59:50.
                if (sysDeviceTime.AddSeconds(30) <= CurSystemTime)
                {//재생시간 바로 조회
                    //해당 채널에서 데이터가 없어도 clear 하지 않음(노이즈 가려짐).
                    if (bEpos)
                        return sysDeviceTime;
                    else
                        return sysDeviceTime.AddSeconds(m_DataCenter.SysInfo.m_nSeqPlayPreTime * -1);
                }
                else
                {//앞으로 30초(seqPreTime) 전 시간 조회.
                    // For an event less than 30 s old, the lead is at least 30 s: a pre time of 10
                    // becomes 30, so 11:59:40 becomes 11:59:10. A pre time of 45 is kept.
                    int nGap = 0;
                    nGap = m_DataCenter.SysInfo.m_nSeqPlayPreTime;
                    if (nGap < 30)
                        nGap = 30;
                    return sysDeviceTime.AddSeconds(-1 * nGap);
                }
            }
            else
            {
                // Here the device clock is ahead of the PC, so the offset is added to the current
                // time. bEpos has no effect in this branch.
                TimeSpan timespan = DeviceTime - pcTime;
                CommonLib.SYSTEM_TIME CurSystemTime = CommonLib.SYSTEM_TIME.Now.AddSeconds((int)timespan.TotalSeconds);

                if (sysDeviceTime.AddSeconds(30) <= CurSystemTime)
                {
                    //해당 채널에서 데이터가 없어도 clear 하지 않음(노이즈 가려짐).
                    return sysDeviceTime.AddSeconds(m_DataCenter.SysInfo.m_nSeqPlayPreTime * -1);
                }
                else
                {
                    int nGap = 0;
                    nGap = m_DataCenter.SysInfo.m_nSeqPlayPreTime;
                    if (nGap < 30)
                        nGap = 30;
                    return sysDeviceTime.AddSeconds(-1 * nGap);
                }
            }
        }
        
        /// <summary>
        /// Get Device Time (재생시간 + 30초 계산)
        /// </summary>
        /// <param name="pcTime">선택된 Log의 PC Time</param>
        /// <param name="DeviceTime">Log의 Device Time</param>
        /// <returns>발생한 시간을 기준으로 재생시간 계산 + 30초</returns>
        /// <remarks>
        /// 기준 (발생한 시간은 실제 재생시간보다 30초 늦은 시간으로 가정)
        /// 앞으로 30초 전 시간 조회.
        /// </remarks>
        public CommonLib.SYSTEM_TIME GetPosDeviceTime(System.DateTime pcTime, System.DateTime DeviceTime, CommonLib.SYSTEM_TIME sysDeviceTime, CommonLib.SYSTEM_TIME sysPlaytime)
        {
            // Uses the same device-clock estimate as GetDeviceTime. For an event at least 30 s
            // old, sysPlaytime is returned unchanged.
            if (pcTime >= DeviceTime)
            {
                TimeSpan timespan = pcTime - DeviceTime;
                CommonLib.SYSTEM_TIME pcSaveTime = CommonLib.SYSTEM_TIME.Now;

                CommonLib.SYSTEM_TIME CurSystemTime = pcSaveTime.AddSeconds((int)timespan.TotalSeconds * (-1));

                if (sysDeviceTime.AddSeconds(30) <= CurSystemTime)
                {//재생시간 바로 조회
                    //해당 채널에서 데이터가 없어도 clear 하지 않음(노이즈 가려짐).
                    return sysPlaytime;
                }
                else
                {//앞으로 30초 전 시간 조회.
                    // For a recent event, the lead is a fixed 30 s and does not depend on the
                    // pre-time setting.
                    int nGap = 0;
                    nGap = 30;
                    return sysDeviceTime.AddSeconds(-1 * nGap);
                }
            }
            else
            {
                TimeSpan timespan = DeviceTime - pcTime;
                CommonLib.SYSTEM_TIME CurSystemTime = CommonLib.SYSTEM_TIME.Now.AddSeconds((int)timespan.TotalSeconds);

                if (sysDeviceTime.AddSeconds(30) <= CurSystemTime)
                {
                    //해당 채널에서 데이터가 없어도 clear 하지 않음(노이즈 가려짐).
                    return sysPlaytime;
                }
                else
                {
                    int nGap = 0;
                    nGap = 30;
                    return sysDeviceTime.AddSeconds(-1 * nGap);
                }
            }
        }
        #endregion
        #region Log Event 관련 Method
        #region Event Confirm Permission Check (Confirm Button)
        /// <summary>
        /// The argument is used only for the permission check on its Uuid. The enable state comes
        /// from the row currently selected in the active tab's list, which is not necessarily the
        /// same entry.
        /// </summary>
        public void CheckEventConfirmPermission(CommonCustomControlLib.CustomControls.Event.EventLogTagObj _evtLogobj)
        {
            // Without the confirm capability, m_bConfirmPermission is cleared and the controls are
            // disabled.
            if (m_DataCenter.CheckUserPermission(_evtLogobj.Uuid, USER_CAP.EVENT_CONFIRM))
            {
                m_bConfirmPermission = true;

                EventLogTagObj selectedLogObj = null;
                bool btnEnable = false;

                if (m_bSeclectedRealtimeTab)
                {
                    // The exact type is compared, so a subclass of EventLogTagObj in SelectedTag
                    // is treated as no selection.
                    if (m_LiveEventListView.SelectedTag != null && m_LiveEventListView.SelectedTag.GetType() == typeof(EventLogTagObj))
                    {
                        selectedLogObj = (EventLogTagObj)m_LiveEventListView.SelectedTag;
                    }
                }
                else
                {
                    if (m_EventSearchListView.SelectedTag != null && m_EventSearchListView.SelectedTag.GetType() == typeof(EventLogTagObj))
                    {
                        selectedLogObj = (EventLogTagObj)m_EventSearchListView.SelectedTag;
                    }
                }

                if (selectedLogObj != null)
                {
                    // The confirm button stays disabled for log entries of any type but 3002, and
                    // for type 6000.
                    if ((selectedLogObj.m_strStatus == "LOG" && selectedLogObj.m_nType != 3002) ||
                        (selectedLogObj.m_strStatus == "Log" && selectedLogObj.m_nType != 3002) ||
                        (selectedLogObj.m_strStatus == "log" && selectedLogObj.m_nType != 3002) ||
                        selectedLogObj.m_nType == 6000)
                    {
                        // Only the three casings "LOG", "Log" and "log" are matched, so any other
                        // casing of the status counts as non-log and enables the controls.
                        btnEnable = false;
                    }
                    else
                    {
                        btnEnable = true;
                    }
                }
                else
                {
                    btnEnable = false;
                }

                // The button, text box and kind combo share one flag, and the text box colour
                // follows it.
                m_btConfirm.Enabled = btnEnable;
                m_txtConfirmMsg.Enabled = btnEnable;
                m_cbConfirmMsgKind.Enabled = btnEnable;

                if (btnEnable == false)
                {
                    m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();
                }
                else
                {
                    m_txtConfirmMsg.BackColor = EventCommonLib.GetEnableColor();
                }
            }
            else
            {
                m_bConfirmPermission = false;
                m_btConfirm.Enabled = false;
                m_txtConfirmMsg.Enabled = false;
                m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();
                m_cbConfirmMsgKind.Enabled = false;
            }
        }
        #endregion

        #region Log Event 정보 PopUp 표시 (EventLogTagObj 데이터 바인딩)
        public void ParseEventInfo(CommonCustomControlLib.CustomControls.Event.EventLogTagObj _evtLogobj)
        {
            // A null entry returns before anything on the panel is touched.
            if(_evtLogobj == null)
            {
                return;
            }

            // Calls from another thread are re-sent to the UI thread with the synchronous Invoke,
            // then this call returns.
            if (InvokeRequired)
            {
                Dele_ParseEventTagObj dele = new Dele_ParseEventTagObj(ParseEventInfo);
                this.Invoke(dele, new object[] { _evtLogobj });
                return;
            }

            // Confirm Event Permission Check
            CheckEventConfirmPermission(_evtLogobj);

            // During sequence playback the linked cameras are cleared and the timestamp below is
            // not recomputed.
            if (m_seqPlayBack.m_bIsSeqPlay)
            {
                m_cbLinkedCamera.Clear();
            }
            // loguid is always updated. The timestamp is recomputed only when DeviceTime has a
            // non-zero year and no sequence playback is running; otherwise the previous timestamp
            // stays.
            m_CurrentPlayerInfo.loguid = _evtLogobj.LogUid;

            // Sequence Play Mode는 카메라에 관계없이 동작되어야 하기 때문에 exception 처리
            if (_evtLogobj.DeviceTime.wYear != 0 && m_seqPlayBack.m_bIsSeqPlay == false)
            {
                // 해당 카메라의 Local Time을 계산하여 timestamp에 대입.
                m_CurrentPlayerInfo.timestamp = GetDeviceTime(_evtLogobj.DtOccurrencePCTime, _evtLogobj.DtOccurrenceDeviceTime, _evtLogobj.DeviceTime);
            }

            // Description
            string strDescriptionText = _evtLogobj.Description;
            m_lbStatusText.Text = GetStatusText(_evtLogobj.m_strStatus);
            m_lbUserNameText.Text = _evtLogobj.m_strUser;
            // The event type is looked up in the event table. An unknown type returns here, after
            // the status and user labels have already changed, leaving the device, type, time and
            // confirm fields from the previous event and not caching this entry.
            CommonLib.Control.EventInfo evtControlInfo = m_DataCenter.EvtTable.Get(_evtLogobj.m_nType);
            if (evtControlInfo == null)
                return;
            // The device label is chosen by category, checked in this order: HA, user or system,
            // device, and then every other unit, which is shown under its parent device.
            if (EventViewerEventMap.IsHAType(_evtLogobj.m_nType))  // HA  
            {
                m_lbDeviceInfoText.Text = "";
                m_lbDeviceInfoText.Text = "HA Server";
            }
            else if (EventViewerEventMap.IsUserType(_evtLogobj.m_nType) || EventViewerEventMap.IsSystemType(_evtLogobj.m_nType)) // User & System.
            {
                m_lbDeviceInfoText.Text = "-";
            }
            else if (EventViewerEventMap.IsDeviceType(_evtLogobj.m_nType)) // Device.
            {
                // For the stream on/off arranging events, m_nUID names the device and m_nDevUID
                // the camera. Other device events use only the name from m_nDevUID.
                if (_evtLogobj.m_nType == (int)EVENT_TYPE.DEVICE_ARRANGING_STREAM_OFF ||
                    _evtLogobj.m_nType == (int)EVENT_TYPE.DEVICE_ARRANGING_STREAM_ON )
                {
                    m_lbDeviceInfoText.Text = "";
                    m_lbDeviceInfoText.Text = string.Format("{0}_{1}", GetDeviceName(_evtLogobj.m_nUID), GetCameraName(_evtLogobj.m_nDevUID));
                }
                else
                {
                    m_lbDeviceInfoText.Text = "";
                    m_lbDeviceInfoText.Text = GetDeviceNamestrNameExt(_evtLogobj.m_nDevUID);
                }
            }
            else // Camera. Sensor., AlarmOutput
            {
                // Unit에서 Source ID 받아오기
                // Device Name
                m_lbDeviceInfoText.Text = "";
                // Camera, sensor and alarm output units show as parent device name, an underscore,
                // then GetCameraName's "Name(PeerAddress)".
                m_lbDeviceInfoText.Text = string.Format("{0}_{1}", GetDeviceName(GetParentUid(_evtLogobj.m_nUID)), GetCameraName(_evtLogobj.m_nUID)); 
            }

            m_lbEvtTypeText.Text = EventCommonLib.ConvertEventTypeLanguage(_evtLogobj.m_nType);

            if (m_bGoogleLicensed == false)
            {
                // Without the Google license, the type label is widened to end 30 px before the
                // confirm text box's right edge. Example: text box at X 100 with width 400 and
                // label at X 150 give 400 - 50 - 30 = 320.
                m_lbEvtTypeText.Width = m_txtConfirmMsg.Width - (m_lbEvtTypeText.Location.X - m_txtConfirmMsg.Location.X) - 30;
            }
            m_lbEvtTypeText.Refresh();

            // Time
            m_lbTimeText.Text = "";
            m_lbTimeText.Text = EventCommonLib.ConvertDateTimeFormat(_evtLogobj.DtOccurrencePCTime, m_nDateFormat, m_nTimeFormat);

            m_txtConfirmMsg.Text = "";
            // The stored confirm description is shown unless it is "-" or the status is exactly
            // "LOG".
            if (_evtLogobj.m_strConFirmDescription != "-" && _evtLogobj.m_strStatus != "LOG")
            {
                m_txtConfirmMsg.Text = _evtLogobj.m_strConFirmDescription;
            }


            // The entry is cached for the active tab. LiveTab_BtnClick reads the live cache back
            // to redraw the panel.
            if (m_bSeclectedRealtimeTab) m_LiveEventShowInfo.InsertTagObj(_evtLogobj);
            else m_SearchEventShowInfo.InsertTagObj(_evtLogobj);

            // With permission, the enable state is decided again from the event type, overriding
            // the row-based result above. Without permission the block is skipped and the controls
            // stay disabled.
            if (m_bConfirmPermission)
            {
                m_txtConfirmMsg.ReadOnly = false;
                // Sensor event types always enable confirmation, whatever their status.
                if (EventViewerEventMap.IsSensorType(_evtLogobj.m_nType))
                {
                    m_txtConfirmMsg.Enabled = true;
                    m_txtConfirmMsg.BackColor = EventCommonLib.GetEnableColor();

                    m_btConfirm.Enabled = true;
                    m_cbConfirmMsgKind.Enabled = true;
                }
                else
                {
                    // && binds tighter than ||, so this reads as (status not LOG and unit neither
                    // sensor nor analytics) or m_bEventAction. Event-action types are therefore
                    // enabled even for LOG entries.
                    if (_evtLogobj.Status.ToUpper() != "LOG" && (evtControlInfo.m_nUnitType != UNIT_TYPE.UNIT_SENSOR && evtControlInfo.m_nUnitType != UNIT_TYPE.UNIT_ANALYTICS) || evtControlInfo.m_bEventAction)
                    {
                        m_txtConfirmMsg.Enabled = true;
                        m_txtConfirmMsg.BackColor = EventCommonLib.GetEnableColor();

                        m_btConfirm.Enabled = true;
                        m_cbConfirmMsgKind.Enabled = true;
                    }
                    else
                    {
                        m_txtConfirmMsg.Enabled = false;
                        m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();

                        m_btConfirm.Enabled = false;
                        m_cbConfirmMsgKind.Enabled = false;
                    }
                }
            }
            
            // Event Log description combobox setting
            bool isFirst = false;
            // The first combo item whose text equals the entry's keyword is selected.
            for (int i = 0; i < m_cbConfirmMsgKind.Count; i++)
            {
                if (m_cbConfirmMsgKind.GetItemText(i) == _evtLogobj.m_strKeyword)
                {
                    m_cbConfirmMsgKind.SelectedIndex = i;
                    isFirst = true;
                    break;
                }
            }

            // With no match, the GOP GUI setting selects the last item; otherwise the first item
            // is selected.
            if (CommonLib.INI_VALUE.CONSOLE_USEGOPGUI)
            {
                if (isFirst == false) // true : describtion has some data, false : dose not -> 'not support' index
                {
                    m_cbConfirmMsgKind.SelectedIndex = m_cbConfirmMsgKind.Count - 1;
                }
            }
            else
            {
                if (isFirst == false) // true : describtion has some data, false : dose not -> 'not support' index
                {
                    m_cbConfirmMsgKind.SelectedIndex = 0;
                }
            }
        }
        #endregion
        #endregion
        #endregion

        #region TreeView Control Interface
        /// <summary>
        /// Only top-level nodes are visited. Each node tag is tested against Search_Log_Type with a
        /// bitwise AND. Example: 1000 checks User, since 1000 &amp; 1000 = 1000, while 3000 gives
        /// 3000 &amp; 1000 = 936 and leaves User unchecked. Nodes with other tags keep their state.
        /// </summary>
        public void SetCheckNodes(TreeNodeCollection nodes)
        {
            if (nodes == null)  return;

            foreach (TreeNode node in nodes)
            {
                CommonCustomControlLib.CustomTreeView.NodeInfo Ninfo = (CommonCustomControlLib.CustomTreeView.NodeInfo)node.Tag;

                if (Ninfo.tag.Equals("User"))
                {
                    if (((int)Search_Log_Type & 1000) == 1000)
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.Checked = false;
                    }
                }
                else if (Ninfo.tag.Equals("System"))
                {
                    if (((int)Search_Log_Type & 2000) == 2000)
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.Checked = false;
                    }
                }
                else if (Ninfo.tag.Equals("Device"))
                {
                    if (((int)Search_Log_Type & 3000) == 3000)
                    {
                        node.Checked = true;
                    }
                    else
                        node.Checked = false;
                }
                else if (Ninfo.tag.Equals("Camera"))
                {
                    if (((int)Search_Log_Type & 4000) == 4000)
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.Checked = false;
                    }
                }
                else if (Ninfo.tag.Equals("Sensor"))
                {
                    if (((int)Search_Log_Type & 5000) == 5000)
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.Checked = false;
                    }
                }
                else if (Ninfo.tag.Equals("AlarmOut"))
                {
                    if (((int)Search_Log_Type & 6000) == 6000)
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// The list is rebuilt from scratch using the Names of unchecked top-level nodes. Child
        /// nodes are not visited.
        /// </summary>
        public void GetUnCheckDeviceID(TreeNodeCollection _node)
        {
            m_lstUnCheckedDeviceID.Clear();
            foreach (TreeNode node in _node)
            {
                if (!node.Checked) m_lstUnCheckedDeviceID.Add(node.Name);
            }
        }
        /// <summary>
        /// Checks every top-level node and its direct children, so deeper levels keep their state.
        /// Exceptions are only written to the trace output.
        /// </summary>
        public void InitDeviceSelectionNode(TreeNodeCollection _node)
        {
            if (m_LiveSideMenu.InvokeRequired)
            {
                DeleInitDeviceNode dele = new DeleInitDeviceNode(InitDeviceSelectionNode);
                this.Invoke(dele, new object[] { _node });
                return;
            }
            try
            {
                foreach (TreeNode node in _node)
                {
                    node.Checked = true;
                    for (int i = 0; i < node.GetNodeCount(false); i++)
                    {
                        node.Nodes[i].Checked = true;
                    }
                }
            }
            catch (Exception e)
            { System.Diagnostics.Trace.WriteLine(e.ToString()); }
        }
        /// <summary>
        /// Returns the GUIDs of selected units. lstDeviceOnly also collects the recorder GUIDs
        /// found along the way, for a later search by device name.
        /// </summary>
        public List<Guid> DeviceSelectionCheck(TreeNodeCollection _node, ref List<Guid> lstDeviceOnly)
        {
            List<Guid> lstChildrenNode = new List<Guid>();
            foreach (TreeNode node in _node)
            {
                GetChildrenNode(node, ref lstChildrenNode, ref lstDeviceOnly);
            }
            return lstChildrenNode;
        }
        /// <summary>
        /// For a checked node with children, the node must be a Site, Recorder, federation site,
        /// system or management server. Those children are walked, and the other children have
        /// their Names parsed as GUIDs and added whether checked or not; Guid.Parse throws on a
        /// Name that is not a GUID. Any other checked node adds its own GUID, or Guid.Empty for the
        /// Name "0", and ignores any other non-GUID Name. An unchecked node with children is
        /// searched for checked descendants instead.
        /// </summary>
        public void GetChildrenNode(TreeNode _node , ref List<Guid> lstChildrenNode, ref List<Guid> lstDeviceOnly)
        {
            if (_node.Checked == true)
            {
                Type type = GetObjectType(_node);
                if (_node.GetNodeCount(true) > 0 && type == typeof(CommonLib.Site) || _node.GetNodeCount(true) > 0 && type == typeof(CommonLib.Channels.Recorder) || _node.GetNodeCount(true) > 0 && type == typeof(CommonLib.Channels.FederationSiteInfo) || _node.GetNodeCount(true) > 0 && type == typeof(CommonLib.Channels.SystemInfo) || _node.GetNodeCount(true) > 0 && type == typeof(CommonLib.Channels.ManagementServer))
                {
                    for (int i = 0; i < _node.GetNodeCount(false); i++)
                    {
                        Type typechild = GetObjectType(_node.Nodes[i]);
                        // Site and Recorder children count as containers only when checked. The
                        // federation, system and management server types only need the parent to
                        // have descendants, which is already true here.
                        if (_node.Nodes[i].Checked == true && typechild == typeof(CommonLib.Site) || _node.Nodes[i].Checked == true && typechild == typeof(CommonLib.Channels.Recorder) || _node.GetNodeCount(true) > 0 && typechild == typeof(CommonLib.Channels.FederationSiteInfo) || _node.GetNodeCount(true) > 0 && typechild == typeof(CommonLib.Channels.SystemInfo) || _node.GetNodeCount(true) > 0 && typechild == typeof(CommonLib.Channels.ManagementServer))
                        {
                            //lstDeviceOnly DeviceName Search를 위한 list object
                            if (typechild == typeof(CommonLib.Channels.Recorder) && _node.Nodes[i].Checked == true)
                            {
                                // A checked recorder is added to both lists before its own
                                // children are walked.
                                lstChildrenNode.Add(Guid.Parse(_node.Nodes[i].Name));
                                lstDeviceOnly.Add(lstChildrenNode[lstChildrenNode.Count - 1]);
                            }
                            GetChildrenNode(_node.Nodes[i], ref lstChildrenNode, ref lstDeviceOnly);
                        }
                        else
                        {
                            lstChildrenNode.Add(Guid.Parse(_node.Nodes[i].Name));
                        }
                    }
                }
                else
                {
                    Guid uid = Guid.Empty;
                    bool bret = Guid.TryParse(_node.Name, out uid);
                    if (bret)
                    {
                        lstChildrenNode.Add(Guid.Parse(_node.Name));
                    }
                    else
                    {
                        if (_node.Name == "0")
                        {
                            lstChildrenNode.Add(Guid.Empty);
                        }
                    }
                }
            }
            else if (_node.Checked == false && _node.GetNodeCount(true) > 0)
            {
                // Container children are recursed into whatever their check state. Other children
                // are added when checked; when unchecked, only their checked direct children are
                // added.
                for (int i = 0; i < _node.GetNodeCount(false); i++)
                {
                    Type type = GetObjectType(_node.Nodes[i]);
                    if (type == typeof(CommonLib.Site) || type == typeof(CommonLib.Channels.Recorder) || type == typeof(CommonLib.Channels.FederationSiteInfo) || type == typeof(CommonLib.Channels.ManagementServer) || type == typeof(CommonLib.Channels.SystemInfo))
                    {
                        if (type == typeof(CommonLib.Channels.Recorder) && _node.Nodes[i].Checked == true)
                        {
                            lstChildrenNode.Add(Guid.Parse(_node.Nodes[i].Name));
                            lstDeviceOnly.Add(lstChildrenNode[lstChildrenNode.Count - 1]);
                        }
                        GetChildrenNode(_node.Nodes[i], ref lstChildrenNode, ref lstDeviceOnly);
                    }
                    else
                    {
                        TreeNode Child = _node.Nodes[i];
                        if (Child.Checked == true)
                        {
                            lstChildrenNode.Add(Guid.Parse(_node.Nodes[i].Name));
                        }
                        else if (Child.GetNodeCount(true) > 0)
                        {
                            for (int j = 0; j < Child.GetNodeCount(false); j++)
                            {
                                if (Child.Nodes[j].Checked == true)
                                {
                                    lstChildrenNode.Add(Guid.Parse(Child.Nodes[j].Name));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Guid.Parse throws on a string that is not a GUID. Returns the runtime type of the
        /// matching channel, or null if there is none.
        /// </summary>
        public System.Type GetObjectType(string uid)
        {
            Type _type = null;
            CommonLib.BaseUnit baseunit = m_DataCenter.GetChannel(Guid.Parse(uid));
            if (baseunit != null)
            {
                _type = baseunit.GetType();
            }
            return _type;
        }
        /// <summary>
        /// Federation server and site nodes are looked up by their NodeInfo UID among federation
        /// units, and a site node always ends as FederationSiteInfo. Other nodes are looked up as
        /// channels by node Name. An exception, such as a Tag that is not a NodeInfo or a Name that
        /// is not a GUID, ends in a null result.
        /// </summary>
        public System.Type GetObjectType(TreeNode node)
        {
            if (node == null)   return null;
            Type _type = null;
            try
            {
                CommonCustomControlLib.CustomTreeView.NodeInfo _nodeinfo = (CommonCustomControlLib.CustomTreeView.NodeInfo)node.Tag;
                if (_nodeinfo.NodeType == NODE_TYPE.FEDERATION_SERVER || _nodeinfo.NodeType == NODE_TYPE.FEDERATION_SITE)
                {
                    string uid = _nodeinfo.UID;
                    Guid Struid = new Guid();
                    bool bret = Guid.TryParse(uid, out Struid);
                    if (bret)
                    {
                        CommonLib.Channels.BaseConfig fedbase = m_DataCenter.GetFederationUnit(Struid);
                        if (fedbase != null)
                        {
                            _type = fedbase.GetType();
                        }
                    }
                    if (_nodeinfo.NodeType == NODE_TYPE.FEDERATION_SITE)
                    {
                        _type = typeof(CommonLib.Channels.FederationSiteInfo);
                    }
                }
                else
                {
                    _type = GetObjectType(node.Name);
                }
            }
            catch (Exception)
            {
            }

            return _type;
        }
        /// <summary>
        /// Cameras use Name when m_nViewCameraNameOfDevice is 0 and Name2 otherwise. Other units
        /// always use Name. The result has the form "Name(PeerAddress)", or is empty if the UID is
        /// not found.
        /// </summary>
        public string GetCameraName(Guid uid)
        {
            string cameraName = "";
            CommonLib.BaseUnit u = m_DataCenter.GetChannel(uid);
            if (u != null)
            {
                if (u is CommonLib.Channels.Camera)
                {
                    if (m_nViewCameraNameOfDevice == 0)
                    {
                        return string.Format("{0}({1})", u.Name, u.PeerAddress);
                    }
                    else
                    {
                        return string.Format("{0}({1})", u.Name2, u.PeerAddress);
                    }
                }
                return string.Format("{0}({1})", u.Name, u.PeerAddress);
            }
            return cameraName;
        }
        /// <summary>
        /// Reads only the first entry of the client private data configuration list. Returns false
        /// if the list is empty or that entry is not a ClientConfig.
        /// </summary>
        public bool GetKeepDeviceEventValue()
        {
            List<CommonLib.Channels.BaseConfig> cfglist = m_DataCenter.GetConfigList(CommonLib.Channels.CONFIGURATION_TYPE.CLIENT_PRIVATE_DATA_CAP);
            if (cfglist.Count > 0)
            {
                var data = cfglist[0] as CommonLib.Channels.ClientConfig;
                if (data != null)
                {
                    return data.m_bKeepDeviceEvent;
                }
            }
            return false;
        }
        #endregion
    }
}
