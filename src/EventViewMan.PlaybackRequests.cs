/*
 * Drives event-video playback for this form and keeps its list, timeline and menus in step with
 * it. Each playback-time notification from the screen control takes one of two paths under
 * `locker`. In sequential mode it highlights the event row just passed and calls PlaySequential
 * once the time leaves the event window. Otherwise it loops repeat ranges, handles a backward day
 * change and moves the timeline cursor. Playback starts through RequestPlayBack, which stores
 * m_InitialPlayTime (the day the notification path compares against) and hands off to
 * PlaybackNextItem; that opens the media under `waitLocker` and sends one event-log search for the
 * newest queued tag. The rest converts tags to logs, builds linked-camera lists, requests
 * authority, and handles login, lock, calendar popups, resizing and title-bar activation images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Policy;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonCustomControlLib.CustomControls;
using CommonCustomControlLib.CustomControls.CustomTimeLine;
using CommonCustomControlLib.CustomControls.Event;
using CommonMessageForms;
using CommonModuleLib;
using CommonLib.Control;
using DllEventViewMan.CustomCalendarControl;
using CommonMenuControlLib;
using CommonCustomControlLib;



namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {

        /// <summary>
        /// Runs for each decoded frame time. In sequential mode the method returns after the
        /// sequence bookkeeping, so the repeat, timeline and day-change handling below it applies
        /// only to normal playback.
        /// </summary>
        void m_xScreen_OnNotifyPlaybackTime(object sender, XScreenCtrl.PlaybackEventArgs args)
        {
            lock (locker)
            {
                if(m_seqPlayBack.m_bIsSeqPlay)
                {
                    // The sequence object's copy of the frame time is what the window-boundary
                    // checks further down compare against.
                    m_seqPlayBack.m_mediaPlayTime = args.m_tRecTime;


                    
                    m_PlayBackRecTime = args.m_tRecTime;
                    m_PausedTime = m_PlayBackRecTime;

                   

                    if (m_seqPlayBack.m_bIsFirstFrame)
                    {
                        // Year 1987 marks the pivot as unset, so the first frame after a start
                        // picks the pivot afresh from the event list. The first frame also stops
                        // the media check timer and re-enables the playback controls, once per
                        // start.
                        m_seqPlayBack.m_pivotTime.wYear = 1987;
                        m_seqPlayBack.StopMediaCheckTimer();
                        m_seqPlayBack.m_bIsFirstFrame = false;
                        PlayBackUIEnable(true);
                    }

                    // In reverse the search looks for the event just ahead of the frame; forward
                    // it looks for the event just behind it. A row is recolored only when the
                    // pivot moves to a new event, so frames that stay near the same event leave
                    // `lst` empty and skip the UI call.
                    if (m_seqPlayBack.m_bReverse)
                    {
                        List<int> lst = new List<int>();

                        for (int k = 0; k < m_seqPlayBack.m_lstDateTime.Count; k++)
                        {
                            if (m_PlayBackRecTime < m_seqPlayBack.m_lstDateTime[k])
                            {
                                // With the pivot unset, it takes this event's time. Any later
                                // event that lies between the frame and this pivot then replaces it.
                                if (m_seqPlayBack.m_pivotTime.wYear == 1987)
                                {
                                    m_seqPlayBack.m_pivotTime = m_seqPlayBack.m_lstDateTime[k];
                                    lst.Add(m_seqPlayBack.m_lstRowIndex[k]);
                                }
                                else if (m_seqPlayBack.m_pivotTime >= m_seqPlayBack.m_lstDateTime[k])
                                {
                                    if(m_seqPlayBack.m_pivotTime > m_seqPlayBack.m_lstDateTime[k])
                                    {                                      
                                        lst.Clear();
                                        m_seqPlayBack.m_pivotTime = m_seqPlayBack.m_lstDateTime[k];
                                        lst.Add(m_seqPlayBack.m_lstRowIndex[k]);
                                    }
                                }
                            }
                        }

                        if (lst.Count != 0)
                        {
                            SetColorChange(lst);
                        }
                    }
                    else
                    {
                        // Forward case: among events earlier than the frame, the latest one
                        // becomes the pivot. Example: events at 10:00, 10:05 and 10:10 with the
                        // pivot unset and a frame at 10:07 give pivot 10:05 with only its row in
                        // `lst`. A frame at 10:08 finds nothing later than 10:05, so nothing is
                        // recolored. A frame at 10:11 moves the pivot to 10:10.
                        List<int> lst = new List<int>();
                        for (int k = 0; k < m_seqPlayBack.m_lstDateTime.Count; k++)
                        {
                            if(m_PlayBackRecTime > m_seqPlayBack.m_lstDateTime[k])
                            {
                                if (m_seqPlayBack.m_pivotTime.wYear == 1987)
                                {
                                    m_seqPlayBack.m_pivotTime = m_seqPlayBack.m_lstDateTime[k];
                                    lst.Add(m_seqPlayBack.m_lstRowIndex[k]);
                                }
                                else if (m_seqPlayBack.m_pivotTime <= m_seqPlayBack.m_lstDateTime[k])
                                {
                                    // An event with the same time as the pivot is ignored, so
                                    // among equal times the first listed row is the one
                                    // highlighted.
                                    if (m_seqPlayBack.m_pivotTime < m_seqPlayBack.m_lstDateTime[k])
                                    {
                                        lst.Clear();
                                        m_seqPlayBack.m_pivotTime = m_seqPlayBack.m_lstDateTime[k];
                                        lst.Add(m_seqPlayBack.m_lstRowIndex[k]);
                                    }
                                }
                            }
                        }

                        if(lst.Count != 0)
                        {
                            SetColorChange(lst);
                        }
                    }


                    // Leaving the window triggers PlaySequential; m_bIsPlaySeqEnter latches so it
                    // runs once per exit. Example: start 10:00:00 with 10 pre-event seconds, in
                    // reverse, fires once the frame is before 09:59:50. The end check is an
                    // else-if, so it applies in either direction.
                    if (m_seqPlayBack.m_bReverse && m_seqPlayBack.m_mediaPlayTime < m_seqPlayBack.m_StartTime.AddSeconds(m_seqPlayBack.m_nPreEventTime * -1))
                    {
                        if (false == m_bIsPlaySeqEnter)
                        {
                            PlaySequential();
                            m_bIsPlaySeqEnter = true;
                        }
                    }
                    else if (m_seqPlayBack.m_mediaPlayTime > m_seqPlayBack.m_EndTime.AddSeconds(m_seqPlayBack.m_nPostEventTime))
                    {
                        if (false == m_bIsPlaySeqEnter)
                        {
                            PlaySequential();
                            m_bIsPlaySeqEnter = true;
                        }
                    }
                    else
                    {
                        // Inside the window the latch and both finish flags are cleared, so the
                        // next exit triggers again.
                        m_bIsPlaySeqEnter = false;
                        m_seqPlayBack.m_bIsFinishNormalPaly = false;
                        m_seqPlayBack.m_bIsFinishReversePlay = false;

                    }
                                        
                    // 61 seconds further out the latch is released even though the frame is still
                    // outside. The next such frame then calls PlaySequential again. Example: end
                    // 10:05:00 with 10 post-event seconds triggers after 10:05:10, and the latch
                    // opens again after 10:06:11.
                    if (m_seqPlayBack.m_bReverse && m_seqPlayBack.m_mediaPlayTime < m_seqPlayBack.m_StartTime.AddSeconds((m_seqPlayBack.m_nPreEventTime + 61) * -1))
                    {
                        m_bIsPlaySeqEnter = false;
                    }
                    else if (m_seqPlayBack.m_mediaPlayTime > m_seqPlayBack.m_EndTime.AddSeconds(m_seqPlayBack.m_nPostEventTime + 61))
                    {
                        m_bIsPlaySeqEnter = false;
                    }
                    

                    return;
                }

                
                    // Repeat loop: forward play past the end jumps back to the player's timestamp,
                    // and reverse play before the start jumps to the end. Both jumps use speed 1.
                    if(m_bRepeatPlayBack)
                    {
                        if(args.m_tRecTime >= m_EndRepeatTime && m_nSpeed > 0)
                        {
                            m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.MEDIA_CONTROL_PLAY_ARCHIVE_BY_TIME, 1, m_CurrentPlayerInfo.timestamp);
                        }
                        else if(args.m_tRecTime < m_StartRepeatTime && m_nSpeed < 0)
                        {
                            m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.MEDIA_CONTROL_PLAY_ARCHIVE_BY_TIME, 1, m_EndRepeatTime);
                        }
                      
                    }
                
                

                // 뒤로 재생 - Day가 바뀐 이후
                if (m_InitialPlayTime.wDay != args.m_tRecTime.wDay && m_bBackFard)
                {
                    // Sets m_nSpeed to 1 and asks for normal play from the current frame; the
                    // method returns before the timeline is updated for this frame.
                    m_PlayBackRecTime = args.m_tRecTime;
                    m_PausedTime = m_PlayBackRecTime;
                    m_nSpeed = 1;
                    Reqeust_MediaControl(MEDIA_CONTROL.MEDIA_CONTROL_PLAY, 0, m_PlayBackRecTime);
                    m_PausedTime = m_PlayBackRecTime;
                    return;
                }

                // While the user holds the mouse on the timeline graph, the cursor is not moved,
                // so a drag is not overwritten by incoming frame times.
                if (false == PlayerTimeLine.TimeLineCtrl.m_bMousePressedOnGraph)
                {                   
                    PlayerTimeLine.TimeLineCtrl.SetCurTime(args.m_tRecTime);
                    PlayerTimeLine.TimeLineCtrl.ReDrawControl();
                }

                // Year 1970 marks an unset range. Each end is filled from the frame's own day,
                // giving 00:00:00 to 23:59:59 of that date.
                if (m_CurStartTime.wYear == 1970)
                {
                    m_CurStartTime = new SYSTEM_TIME(args.m_tRecTime.wYear, args.m_tRecTime.wMonth, args.m_tRecTime.wDay, 0, 0, 0, 0);
                }

                if (m_CurEndTime.wYear == 1970)
                {
                    m_CurEndTime = new SYSTEM_TIME(args.m_tRecTime.wYear, args.m_tRecTime.wMonth, args.m_tRecTime.wDay, 23, 59, 59, 0);
                }          

                // Records the frame time only before any time is stored (year 0) or while the
                // frame is still on the initial play day. Frames from another day in forward play
                // leave m_PlayBackRecTime and m_PausedTime unchanged.
                if (m_PlayBackRecTime.wYear == 0 || m_InitialPlayTime.wDay == args.m_tRecTime.wDay)
                {
                    m_PlayBackRecTime = args.m_tRecTime;
                    m_PausedTime = m_PlayBackRecTime;
                    return;
                }

            }            
        }

        /// <summary>
        /// Requires a non-empty `lst`, since lst[0] is read; both callers check the count. Invoke
        /// waits for the UI thread, so a caller holding `locker` keeps it until the recoloring
        /// ends.
        /// </summary>
        private void SetColorChange(List<int> lst)
        {
            if (this.m_EventSearchListView.InvokeRequired)
            {
                Dele_Color d = new Dele_Color(SetColorChange);
                this.Invoke(d, new object[] { lst });
            }
            else
            {
                // The first highlighted row's tag is parsed before the camera name lookup, which
                // reads m_seqPlayBack.m_nCurrentUID.
                this.ParseEventInfo((EventLogTagObj)this.m_EventSearchListView.GetTagByStringIndex(lst[0]));
                List<Guid> list = new List<Guid>();
                list.Add(this.m_seqPlayBack.m_nCurrentUID);
                this.GetLinkedCameraName(list);
                this.SetCamreaCombo(false);
                // All rows of the sequence are first painted with the selected color, then the
                // playing rows are painted over them, so only the current event stands out.
                this.m_EventSearchListView.SetRowColor(EventCommonLib.GetSelectedRowsColor, this.m_seqPlayBack.m_lstRowIndex);
                this.m_EventSearchListView.SetRowColor(EventCommonLib.GetPlayingRowsColor, lst);
            }
        }
        /// <summary>
        /// Returns null when the id is unknown or belongs to a channel that is not a camera.
        /// </summary>
        private CommonLib.Channels.Camera GetCameraInfo(Guid camid)
        {

            CommonLib.BaseUnit u = m_DataCenter.GetChannel(camid);
            if ((u != null) && (u is CommonLib.Channels.Camera))
            {
                CommonLib.Channels.Camera cam = (CommonLib.Channels.Camera)u;
                return cam;
            }
            return null;
        }


        /// <summary>
        /// Reqeust_MediaControl
        /// </summary>
        /// <param name="MediaControlType">미디어 제어 종류</param>
        /// <param name="speed">재생속도</param>
        /// <param name="time">스킵에 사용될 타임</param>
        public void Reqeust_MediaControl(MEDIA_CONTROL MediaControlType, int speed, SYSTEM_TIME time)
        {
            // Marshals to the UI thread and waits for the call to finish there, since it works on
            // the tile selection.
            if (this.InvokeRequired)
            {
                Dele_MediaControl d = new Dele_MediaControl(Reqeust_MediaControl);
                this.Invoke(d, new object[] { MediaControlType, speed, time });
            }
            else
            {
                // Placeholder that Search_DeviceInfo fills through `ref`. If the search fails, the
                // time keeps the DST flag it came with.
                Recorder recorder = new Recorder(Guid.Empty, Guid.Empty, CommonLib.Channels.RECORDER_TYPE.RECORDER_TYPE_UNKNOWN);                
                // Without a selected tile there is nothing to control, so the request is dropped.
                TileStatus ts = m_xScreen.GetSelectedTileStatus();
                if (ts == null)
                    return;

                // 날짜가 0인 경우 현재 재생 중인 날짜로
                if (time.wYear == 0) time = m_InitialPlayTime;
                
                if (ts != null)
                {
                    if(Search_DeviceInfo(ts.m_DeviceUuid,ref recorder))
                    {
                        if (((CommonLib.Channels.BaseComponent)recorder).m_TimeZone != null)
                        {
                            // The DST byte is set to 1 or 0 from the recorder's time zone at the
                            // requested time, before the time goes to the tile.
                            time.bDST = (((CommonLib.Channels.BaseComponent)recorder).m_TimeZone.IsDaylightSavingTime(time.ToDateTime()) ? (byte)1 : (byte)0);
                        }
                    }
                    switch (MediaControlType)
                    {
                        case MEDIA_CONTROL.MEDIA_CONTROL_PLAY:
                            {
                                m_xScreen.MediaControl_SelectedTile(CommonLib.MEDIA_CONTROL.MEDIA_CONTROL_PLAY, speed, time);
                                break;
                            }
                        case MEDIA_CONTROL.MEDIA_CONTROL_PAUSE:
                            {
                                m_xScreen.MediaControl_SelectedTile(CommonLib.MEDIA_CONTROL.MEDIA_CONTROL_PAUSE, speed, time);
                                break;
                            }
                        case MEDIA_CONTROL.MEDIA_CONTROL_STEP_FWD:
                            {
                                // Step-forward is accepted but sends nothing to the tile.
                                break;
                            }
                        case MEDIA_CONTROL.MEDIA_CONTROL_PLAY_ARCHIVE_BY_TIME:
                            {
                                
                                // Archive seeks are snapped to the nearest recorded time the
                                // timeline knows, so a seek into a gap lands on footage.
                                SYSTEM_TIME actual = PlayerTimeLine.TimeLineCtrl.GetTimeNearRecord(time);
                                m_xScreen.MediaControl_SelectedTile(CommonLib.MEDIA_CONTROL.MEDIA_CONTROL_PLAY_ARCHIVE_BY_TIME, speed, actual);
                                break;
                            }
                        case MEDIA_CONTROL.MEDIA_CONTROL_REPEAT_PLAY:
                            {
                                m_xScreen.MediaControl_SelectedTile(CommonLib.MEDIA_CONTROL.MEDIA_CONTROL_REPEAT_PLAY, speed, time);
                                break;
                            }
                        default:
                            // Any other control type goes to the tile unchanged with the given
                            // speed and time.
                            m_xScreen.MediaControl_SelectedTile(MediaControlType, speed, time);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens archive playback of camera `Uid` on device `Pid` in tile 1, starting at `time`.
        /// When system info is available, the screen's display settings are applied first.
        /// </summary>
        private void RequestPlayBack(Guid Pid, Guid Uid, SYSTEM_TIME time)
        {
           
           
            MediaReq MedReq = new MediaReq();
            SystemInfo SysInfo = m_DataCenter.SysInfo;
            if (SysInfo != null)
            {
                m_xScreen.SetParam(
                                                    SysInfo.m_nDisplayOSD,
                                                    SysInfo.m_nDateFormat,
                                                    SysInfo.m_nTimeFormat,
                                                    SysInfo.m_bViewCamName2,
                                                    SysInfo.m_bKeepAspectRatio,
                                                    SysInfo.m_nEventSingleMode,
                                                    SysInfo.m_nUseLowVideoUID,
                                                    SysInfo.m_nFullDecChannel,
                                                    SysInfo.m_nDeblockingChannel,
                                                    0,
                                                    false);
            }

            // Same DST handling as in Reqeust_MediaControl, but keyed on the parent device id
            // passed in.
            Recorder rec = new Recorder(Guid.Empty, Guid.Empty, CommonLib.Channels.RECORDER_TYPE.RECORDER_TYPE_UNKNOWN);
            if(Search_DeviceInfo(Pid,ref rec))
            {
                if (((CommonLib.Channels.BaseComponent)rec).m_TimeZone != null)
                {
                    time.bDST = (((CommonLib.Channels.BaseComponent)rec).m_TimeZone.IsDaylightSavingTime(time.ToDateTime()) ? (byte)1 : (byte)0);
                }
            }
           

            MedReq.m_nScreenID = m_xScreen.nScreenID;
            MedReq.m_nTileID = 1;
            MedReq.ParentUuid = Pid;
            MediaReq.TimeInfo TimeInfoObj = new MediaReq.TimeInfo();
            TimeInfoObj.m_tStart = time;
            MedReq.m_lstTime.Add(TimeInfoObj);
            MedReq.m_nStreamType = STREAM_TYPE.STREAM_TYPE_ARCHIVE;
            MedReq.Uuid = Uid;
            // Stored as the start of this playback. The notification handler compares frame days
            // against it, and Reqeust_MediaControl uses it when a time with year 0 is passed.
            m_InitialPlayTime = time;

             
            List<MediaReq> lstMedReq = new List<MediaReq>();
            lstMedReq.Add(MedReq);
            PlaybackNextItem(MedReq, ref lstMedReq);
        }

        /// <summary>
        /// Serialized by `waitLocker`. Opens the prepared request, then turns the newest queued
        /// event tag into one delayed event-log search and drops the older tags.
        /// </summary>
        private void PlaybackNextItem(MediaReq MedReq, ref List<MediaReq> lstMedReq)
        {   
            lock (waitLocker)
            {
                int nTemp = 0;

                // The row count is read from whichever list is in front: the live list on the
                // realtime tab, the search list otherwise.
                if (m_bSeclectedRealtimeTab)
                {
                    nTemp = m_LiveEventListView.RowCount;
                }
                else
                {
                    nTemp = m_EventSearchListView.RowCount;
                }

                // If that list is empty, or the user switched tabs since playback was requested,
                // nothing is opened. The wait flag is cleared, queued queries are dropped and the
                // timeline UI is reset.
                if (nTemp == 0 || m_bPlaybackSelectedTab != m_bSeclectedRealtimeTab)
                {
                    m_bWait = false;                    
                    m_PlaybackQueryQueue.Clear();
                    this.ResetTimeLineUI();                    
                    return;
                }


                int nResult = m_xScreen.MediaOpen_FromSelectedTile(ref lstMedReq);

                              
                // For this result code the device's archive authority is given up: `false` selects
                // the release subcommand in Request_Authority.
                if (nResult == 1094)
                {

                    Request_Authority(MedReq.ParentUuid, false);
                }

                // With nothing queued the wait ends here. Otherwise m_bWait keeps its value while
                // the follow-up search is sent.
                if(m_PlaybackQueryQueue.Count == 0)
                {
                    m_bWait = false;
                    return;
                }

                // Only the last queued tag is used; the queue is cleared right after, so earlier
                // tags are never searched.
                EventLogTagObj TempLogTag = m_PlaybackQueryQueue.Last();
                Log ResLog = MakeLog(TempLogTag);

                m_PlaybackQueryQueue.Clear();

                RequestObj LogReqObj = new RequestObj();
                LogReqObj.m_nCommand = REQ_TYPE.REQ_SEARCH_EVENTLOG;
                LogReqObj.m_nSubCommand = SUB_REQ_TYPE.SUB_REQ_EVENTLOG_FROM_CAMID;
                LogReqObj.m_nParam = 2; // 2초후에 조회
                LogReqObj.m_lstData.Add((BaseObj)ResLog);
                Request(ref LogReqObj);
            }
        }


        /// <summary>
        /// `true` sends a media-search-authority request for the device's archive stream; `false`
        /// sends a release. A device the data center doesn't know sends nothing and clears
        /// m_nAlreadyGetPid, so the next camera selection is not treated as the same device.
        /// </summary>
        public void Request_Authority(Guid Device_UID, bool get_authority)
        {
           
            if (m_DataCenter.GetChannel(Device_UID) != null)
            {
                RequestObj Data = new RequestObj();
                Data.m_nCommand = REQ_TYPE.REQ_PERMISSION_MANAGE;
                SearchAuthority ser_auth = new SearchAuthority();
                ser_auth.Uuid = Device_UID;
                ser_auth.m_nStreamType = STREAM_TYPE.STREAM_TYPE_ARCHIVE;
                Data.m_lstData.Add((CommonLib.BaseObj)ser_auth);
                if (get_authority)
                {
                    Data.m_nSubCommand = SUB_REQ_TYPE.SUB_PREQ_MEDIA_SEARCH_AUTHORITY;
                }
                else
                {
                    Data.m_nSubCommand = SUB_REQ_TYPE.SUB_PREQ_MEDIA_RELEASE_AUTHORITY;
                }
                Request(ref Data);
            }
            else
            {                          
                m_nAlreadyGetPid = Guid.Empty;
            }
            return;
        }

        /// <summary>
        /// Toggles the login state. Logging out flips the menu item to the login caption, hides the
        /// user id and sends a logout request. Logging in sets the flag before the login request
        /// goes out.
        /// </summary>
        private void ViewMenu_ControlEvent(object sender, EventArgs e)
        {
            RequestObj ReqObj = new RequestObj();
            if (m_bCheckLoginState)
            {                
                m_bCheckLoginState = false;
                EventMenu.LogOut.Text = "로그인";
                EventMenu.Login_ID.Visible = false;
                ReqObj.m_nCommand = REQ_TYPE.REQ_LOGIN_OUT;
                Request(ref ReqObj);
            }
            else if (!m_bCheckLoginState)
            {                
                // 로그인 플래그 활성
                m_bCheckLoginState = true;

                ReqObj.m_nCommand = REQ_TYPE.REQ_LOGIN;
                Request(ref ReqObj);
            }

        }

        /// <summary>
        /// Sends a screen-lock request with no further data.
        /// </summary>
        private void MenuLock_Event(object sender, EventArgs e)
        {
            RequestObj Lock_req = new RequestObj();
            Lock_req.m_nCommand = REQ_TYPE.REQ_SCREEN_LOCK;
            Request(ref Lock_req);
        }

        /// <summary>
        /// `sender` carries a boxed int that picks the calendar: 0 for the start field, 1 for the
        /// end field, and any other value does nothing. A sender that is not a boxed int throws on
        /// the cast.
        /// </summary>
        private void EvtSearchPanel_ShowCalendarEvent(object sender, EventArgs e)
        {

            if ((int)sender == 0)
            {
                CalForm.IsOpenedCalendar = true;               
                Point screenPoint = m_LiveSideMenu.EvtSearchPanel.StartCalendar.PointToScreen(Point.Empty);
                // Moves the popup to the field's screen position, 3 px below its bottom edge,
                // keeping the popup's own size.
                Win32API.MoveWindow(CalForm.Handle, screenPoint.X, screenPoint.Y + m_LiveSideMenu.EvtSearchPanel.StartCalendar.Height + 3, CalForm.Width, CalForm.Height, true);
                CalForm.SetCalendarText();
                CalForm.Show();
            }
            else if ((int)sender == 1)
            {
                EndCalForm.IsOpenedCalendar = true;               
                Point screenPoint = m_LiveSideMenu.EvtSearchPanel.EndCalendar.PointToScreen(Point.Empty);
                Win32API.MoveWindow(EndCalForm.Handle, screenPoint.X, screenPoint.Y + m_LiveSideMenu.EvtSearchPanel.EndCalendar.Height + 3, EndCalForm.Width, EndCalForm.Height, true);
                EndCalForm.SetCalendarText();
                EndCalForm.Show();
            }
        }


        #region IManagerInterface

        public override void Show(int nMonitorIndex, int nMaxTileCount)
        {
            base.Show(nMonitorIndex, nMaxTileCount);
        }

        /// <summary>
        /// Empties both input lists, taking each list's own lock so that threads using the same
        /// lock do not see them cleared mid-use.
        /// </summary>
        ~EventViewMan()
        {
            lock (m_lstInput)
            {
                m_lstInput.Clear();
            }
            lock (m_lstInputSink)
            {
                m_lstInputSink.Clear();
            }
        }

        #endregion

       
        /// <summary>
        /// 메인 폼에 DisplaySettingsChanged Event 처리 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            // Width comes from the primary screen's full bounds, and height from its working area,
            // which excludes the taskbar.
            bool bChangedSize = false;
            int w = 0, h = 0;

            
            for (int i = 0; i < System.Windows.Forms.Screen.AllScreens.Length; i++)
            {
                if (System.Windows.Forms.Screen.AllScreens[i].Primary)
                {
                    w = System.Windows.Forms.Screen.AllScreens[i].Bounds.Width;                    
                    h = System.Windows.Forms.Screen.AllScreens[i].WorkingArea.Height;                    
                }
            }

            // The form only shrinks to fit, never grows. Example: a 2000x1100 form on a 1920 wide
            // screen with a 1040 high working area becomes 1920x1040.
            if (Width > w)
            {
                this.Width = w;
                bChangedSize = true;
            }
            if (Height > h)
            {
                this.Height = h;
                bChangedSize = true;
            }

            if ( bChangedSize)
            {
               
                // Relayout after a shrink: a 29 px header, the body taking the rest, a 38 px upper
                // bar and the live panel 69 px shorter than the body. In the example that gives a
                // 1011 px body and a 942 px live panel.
                FormHeader.Size = new Size(this.Width, 29);
                FormBody.Size = new Size(Width, Height - 29);

                FormUpper.Size = new Size(this.Width, 38);
                m_LivePanel.Size = new Size(m_LivePanel.Width, FormBody.Height - 69);

                // The new size becomes the minimum, so the user cannot shrink the form below the
                // fitted size.
                this.MinimumSize = new Size(this.Width, this.Height);
                
            }
        }

        private void FormBody_SizeChanged(object sender, EventArgs e)
        {
            // Skipped until the components exist, since the panels it resizes may not be created
            // yet.
            if (m_bComponentInitialized)
            {
                // 하단 간격 리사이징
                if (m_bSeclectedRealtimeTab)
                {
                    // The side menu leaves 10 px at the bottom on the realtime tab and 45 px on
                    // the search tab.
                    m_LiveSideMenuPanel.Size = new Size(m_LiveSideMenuPanel.Width, m_LivePanel.Height - 10);
                }
                else
                {
                    m_LiveSideMenuPanel.Size = new Size(m_LiveSideMenuPanel.Width, m_LivePanel.Height - 45);
                }
                EventMenu.Size = new System.Drawing.Size(this.Width - 2, 38);
            }
        }

        private USER_CAP GetUserCap(Guid nUID)
        {
            return m_DataCenter.FindParentUserPermission(nUID);
        }

        /// <summary>
        /// Swaps header, title bar and caption button images between active and inactive sets.
        /// Restore uses the same image as maximize.
        /// </summary>
        public void SetFormHeaderImage(bool bActivate)
        {
            if (bActivate)
            {
                FormUpper.BackgroundImage = Properties.Resource.top_header_bg_active;
                FormHeader.BackgroundImage = Properties.Resource.top_window_bg_active;
                CloseButtonImageSet = Properties.Resource.window_close;
                MaximizeButtonImageSet = Properties.Resource.window_max;
                MinimizeButtonImageSet = Properties.Resource.window_mini;
                RestoreButtonImageSet = Properties.Resource.window_max;
            }
            else
            {
                FormUpper.BackgroundImage = Properties.Resource.top_header_bg_disactive;
                FormHeader.BackgroundImage = Properties.Resource.top_window_bg_disactive;
                CloseButtonImageSet = Properties.Resource.window_close_dis;
                MaximizeButtonImageSet = Properties.Resource.window_max_dis;
                MinimizeButtonImageSet = Properties.Resource.window_mini_dis;
                RestoreButtonImageSet = Properties.Resource.window_max_dis;
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // WM_ACTIVATE. When WParam is 0 the form is being deactivated and LParam holds the
                // window taking focus. If that window belongs to a control in this process, the
                // header dims only when CommUtil.ChangeTilteEnable allows it for that control's
                // name. A window outside this process always dims it, and a zero LParam changes
                // nothing.
                case 0x6:
                    {
                        if (0 == (int)m.WParam)
                        {
                            if (IntPtr.Zero != m.LParam)
                            {
                                Control Ctrl = Control.FromChildHandle(m.LParam);
                                if (Ctrl != null)
                                {
                                    if (CommonLib.CommUtil.ChangeTilteEnable(Ctrl.Name))
                                    {
                                        SetFormHeaderImage(false);
                                    }

                                }
                                else
                                {
                                    SetFormHeaderImage(false);
                                }
                            }

                        }
                        else if (1 == (int)m.WParam || 2 == (int)m.WParam)
                        {
                            SetFormHeaderImage(true);
                       
                        }
                        break;
                    }
                
                // WM_ACTIVATEAPP with WParam zero means another application is taking focus, so
                // the header dims.
                case 0x001c:
                    {
                        // app activ
                        if (m.WParam == IntPtr.Zero)
                        {
                            SetFormHeaderImage(false);
                        }
                        break;
                    }
            }

            // Default processing always runs after the image change, so activation itself behaves
            // as usual.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Rebuilds m_LinkedCamList from the given ids in order. Ids that are missing or not
        /// cameras are skipped, and each entry is the parent device name, an underscore and the
        /// camera name.
        /// </summary>
        public void GetLinkedCameraName(List<Guid> CamList)
        {
            if(m_LinkedCamList.Count != 0)
            {
                m_LinkedCamList.Clear();
            }

            for (int i = 0; i < CamList.Count; i++)
            {

                BaseUnit u = m_DataCenter.GetChannel(CamList[i]);
                if ((u != null) && (u is Camera))
                {
                    Camera cam = (Camera)u;
                    if (cam != null)
                    {
                        if (m_nViewCameraNameOfDevice == 0)
                        {
                            // 설치 된 CameraName
                            m_LinkedCamList.Add(GetDeviceName(cam.ParentUuid) +
                                "_" + cam.Name);
                        }
                        else
                        {
                            m_LinkedCamList.Add(GetDeviceName(cam.ParentUuid) +
                                                      "_" + cam.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// `sensor` is replaced only when the channel's type is exactly Sensor, so a subclass does
        /// not match. Otherwise the caller's value is left as it was.
        /// </summary>
        public void GetSensorObj(Guid uid, ref Sensor sensor)
        {
            BaseUnit u = m_DataCenter.GetChannel(uid);

            if(u != null)
                if (u.GetType() == typeof(Sensor))
                    sensor = (Sensor)u;

        }

        private void CameraCombo_SelectionChanged(object sender, EventArgs e)
        {         
                Guid pid = Guid.Empty;
                // The selected index picks both the camera id and, through it, the parent device
                // compared against the device whose authority is held.
                if (m_ListAlaramCam.Count != 0 && m_ListAlaramCam.Count >= m_cbLinkedCamera.SelectedIndex)
                {
                    pid = GetParentUid(m_ListAlaramCam[m_cbLinkedCamera.SelectedIndex]);
                    m_CurrentPlayerInfo.uid = m_ListAlaramCam[m_cbLinkedCamera.SelectedIndex];                    

                    if (m_nAlreadyGetPid == pid)
                    {
                        // Same device: playback is closed and, after a 100 ms pause on this
                        // thread, restarted for the new camera at the last recorded time.
                        // Sequential mode is switched off first.
                        MediaCloseByUser(false);
                        Thread.Sleep(100);
                        // 동일 그룹 카메라 선택
                        Camera camera = GetCameraInfo(m_ListAlaramCam[m_cbLinkedCamera.SelectedIndex]);
                        if (camera != null)
                        {       
                            m_seqPlayBack.m_bIsSeqPlay = false;
                            // 현재 상태 유지 하면서 Play
                            if (m_PlayBackRecTime.wYear != 0)
                                RequestPlayBack(camera.ParentUuid, camera.Uuid, m_PlayBackRecTime);
                        }
                    }
                    else
                    {
                        // 현재 보고 있는 그룹 외 선택
                        m_nReqId = pid;
                        // Another device: the requested device is stored and authority is flagged
                        // as needed before the close, so that later handling can ask for it.
                        m_bNeedtoGetAuth = true;
                        MediaCloseByUser(true);
                    }
                }
        }
        /// <summary>
        /// Builds the alarm camera list for a log: the camera of the table's first CameraAction,
        /// then, if the keep setting is on, the source's assigned cameras not yet listed. `camid`
        /// and `devid` get the first entry and stay unchanged when the list ends up empty.
        /// </summary>
        private void GetLinkedCameraInfo(ref Guid camid, ref Guid devid, Log log, EventActionTable EvtTable,bool applyUI)
        {
            if (m_ListAlaramCam.Count != 0)
            {
                m_ListAlaramCam.Clear();
            }

            if (m_cbLinkedCamera.Count != 0)
            {
                m_cbLinkedCamera.Clear();
            } 

            BaseUnit u = m_DataCenter.GetChannel(log.Uuid);
            List<Guid> lstCamGuid = new List<Guid>();
            // Only an exact Sensor or Epos source contributes linked cameras; any other source
            // leaves the list empty.
            if ((u != null) && (u.GetType() == typeof(Sensor)))
            {
                Sensor s = (Sensor)u;
                lstCamGuid = s.m_lstCameraGuid;
            }
            else if ((u != null) && (u.GetType() == typeof(Epos)))
            { 
                 Epos e = (Epos)u;
                 lstCamGuid = e.m_lstCameraGuid;
            }

            EventActionTable.CameraAction CamAction = null;

            if (EvtTable != null)
            {
                for (int i = 0; i < EvtTable.m_lstAction.Count; i++)
                {
                    // Only the first CameraAction in the table is used; later ones are ignored.
                    if (EvtTable.m_lstAction[i].GetType() == typeof(EventActionTable.CameraAction))
                    {
                        CamAction = EvtTable.m_lstAction[i] as EventActionTable.CameraAction;
                        break;
                    }
                }
            }

            if (CamAction != null)
            {
                // Only instant-viewer modes 1 and 2 add a camera: the first CameraAction's.
                if (CamAction.m_bInstantViewer == 1 || CamAction.m_bInstantViewer == 2)
                {
                    m_ListAlaramCam.Add(CamAction.m_Uuid);
                }

            }

            // Example: a CameraAction for camera A in mode 1 and a sensor linked to A and B (B
            // assigned) give [A, B]. A is not added twice, and camid becomes A.
            if (GetKeepDeviceEventValue())
            {
                foreach (Guid id in lstCamGuid)
                {
                    if (!m_ListAlaramCam.Contains(id)
                        && GetAssignedDevice(id))
                    {
                        m_ListAlaramCam.Add(id);
                    }
                }
            }

            if (m_ListAlaramCam.Count > 0)
            {
                camid = m_ListAlaramCam[0];
                devid = GetParentUid(m_ListAlaramCam[0]);
            }

            // When `applyUI` is false only the lists and out values change; the combo and name
            // list are left as they were.
            if (applyUI)
            {
                GetLinkedCameraName(m_ListAlaramCam);
                SetCamreaCombo(true);
            }

}

        /// <summary>
        /// A null tag returns an empty Log. Otherwise CurrentLog must be set, since its extra info
        /// is copied.
        /// </summary>
        public Log MakeLog(EventLogTagObj TempLogTag)
        {
            Log TempLog = new Log();

            if (TempLogTag != null)
            {
                TempLog.Uuid = TempLogTag.m_nUID;
                TempLog.m_DeviceUuid = TempLogTag.m_nDevUID;
                TempLog.m_strDescription = TempLogTag.m_strConFirmDescription;
                TempLog.m_strKeyword = TempLogTag.Keyword;
                TempLog.m_strUser = TempLogTag.User;
                TempLog.m_nDeviceTime = TempLogTag.m_DeviceTick;
                TempLog.m_nType = TempLogTag.m_nType;

                // Status text maps to confirm states: "New" to not confirmed, "Confirmed" to
                // confirmed, "LOG" or "Log" to log. Any other text leaves the Log's default
                // status.
                if (TempLogTag.Status == "New")
                {
                    TempLog.m_nStatus = CommonLib.CONFIRM_STATUS.CONFIRM_STATUS_NOT;
                }
                else if (TempLogTag.Status == "Confirmed")
                {
                    TempLog.m_nStatus = CommonLib.CONFIRM_STATUS.CONFIRM_STATUS_YES;
                }
                else if (TempLogTag.Status == "LOG" || TempLogTag.Status == "Log")
                {
                    TempLog.m_nStatus = CommonLib.CONFIRM_STATUS.CONFIRM_STATUS_LOG;
                }

                TempLog.m_nLogID = TempLogTag.LogUid;

                // Year 1 is DateTime's default value, so unset dates on the tag are skipped and
                // the Log keeps its own defaults.
                if (TempLogTag.DtConfirmTime.Year != 1)
                {
                    TempLog.m_tConfirmTime = TempLogTag.DtConfirmTime;
                }
                if (TempLogTag.DtOccurrencePCTime.Year != 1)
                {
                    TempLog.m_tTime = TempLogTag.DtOccurrencePCTime;
                }
                if (TempLogTag.DtOccurrenceDeviceTime.Year != 1)
                {
                    TempLog.m_tLocalTime = TempLogTag.DtOccurrenceDeviceTime;
                }
                TempLog.m_strKeyword = TempLogTag.Keyword;
                TempLog.m_evtExtraInfo = TempLogTag.CurrentLog.m_evtExtraInfo;
            }
            return TempLog;
        }        
    }
}
