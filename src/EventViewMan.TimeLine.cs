/*
 * Drives event playback on a timeline: it searches a camera's parent recorder for recorded spans,
 * draws them, and starts playback at a time that falls inside a recording. Request_SearchCalendar
 * asks for the month around m_CurrentPlayerInfo.timestamp. Res_SearchCalendar narrows a calendar
 * response to that day and calls Request_TimeLineInfoWithOverlapTrackID, which sends a time-record
 * search and an overlap-track query. Res_SearchTimeRecord loads a time-record response into the
 * timeline control and requests playback, and ReceiveSearchOverlapTrackID fills combo_Overlap;
 * picking an entry sets bChangedOverlapID and reruns the day search with that track. Fields such
 * as m_CurStartTime, m_CurEndTime, m_nCurTrackId and the repeat flags carry state between these
 * handlers, and methods that touch controls re-invoke themselves on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.XPath;



using XScreenCtrl;

using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;

using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.CustomTimeLine;

using CommonModuleLib;
using CommonModuleLib.TimeLine;

using DllGoogleMapViewerMan;

using CommonCustomControlLib.CustomDateTimePicker;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        #region [ Define Delegate Function ]
        /// <summary>
        /// Signature EnabledRepeatBtn uses to call itself again on the button's thread.
        /// </summary>
        public delegate void DelegateEnabledRepeatBtn(Boolean bEanbled);
        #endregion

        #region [ functions for Delegate ]
        /// <summary>
        /// Can be called from any thread: off the UI thread it re-enters itself through
        /// this.Invoke, which blocks the caller until the UI thread has set Enabled.
        /// </summary>
        public void EnabledRepeatBtn(Boolean bEanbled)
        {
            if (m_btnRepeatPlay.InvokeRequired)
            {
                var d = new DelegateEnabledRepeatBtn(this.EnabledRepeatBtn);
                this.Invoke(d, new object[] { bEanbled });
            }
            else
            {
                m_btnRepeatPlay.Enabled = bEanbled;
            }
        }
        #endregion

        //timeline
        private int Res_SearchTimeRecord(RequestObj ResObj)
        {
           
            // With an empty response the method returns here, so the timeline is left as it was
            // and bChangedOverlapID is not cleared.
            if (ResObj.m_lstData.Count == 0)
            {
                return 0;
            }

            // Only the first data item is read; if it is not a SearchTime nothing is drawn or
            // played, but bChangedOverlapID is still cleared below.
            SearchTime st = ResObj.m_lstData[0] as SearchTime;
            if (st != null)
            {
              
                // Records are handed to the control together with the current player's uid, and
                // the search's first camera uuid is kept in the control's Tag.
                this.PlayerTimeLine.TimeLineCtrl.SetRecData(st.m_lstRecData, m_CurrentPlayerInfo.uid);

                if (st.m_lstCamUuid.Count > 0)
                {
                    this.PlayerTimeLine.TimeLineCtrl.Tag = st.m_lstCamUuid[0];
                }

                // The cursor is placed at the player's timestamp before the redraw; the event time
                // is stored on the control afterwards.
                this.PlayerTimeLine.TimeLineCtrl.SetCurTime(m_CurrentPlayerInfo.timestamp);
                this.PlayerTimeLine.TimeLineCtrl.ReDrawControl();

                this.PlayerTimeLine.TimeLineCtrl.m_EventTime = m_CurrentPlayerInfo.EventOccurTime;
                // The track ID returned by the search becomes the current track, which later
                // playback requests and setCurTimeSelectedItem send with their seeks.
                m_nCurTrackId = st.m_nTrackID; 

                if (st.m_lstRecData.Count != 0)
                {
                    bool bIsRecorded = false;
                    
                    // Chooses the time that must fall inside a recording: m_PlayBackRecTime right
                    // after an overlap-track change, if its year is set, and otherwise the
                    // player's timestamp.
                    if (bChangedOverlapID && m_PlayBackRecTime.wYear != 0)
                    {
                        bIsRecorded = IsRecorded(st.m_lstRecData, m_PlayBackRecTime);
                    }
                    else
                    {
                        bIsRecorded = IsRecorded(st.m_lstRecData, m_CurrentPlayerInfo.timestamp);    
                    }
                    
                    // The wanted time is not recorded, so playback jumps to the last record in the
                    // list. With a track ID it starts at that record's start; with track -1 it
                    // starts 30 seconds before the record's end. Example: a last record ending
                    // 10:15:00 with track -1 gives a request at 10:14:30.
                    if (!bIsRecorded)
                    {
                        SearchTime.Record record = st.m_lstRecData[st.m_lstRecData.Count - 1];
                        if(record.m_nTrackID != -1)
                        {
                            RequestPlayBackWtihTrackID(GetParentUid(m_CurrentPlayerInfo.uid), m_CurrentPlayerInfo.uid, record.m_tStart, record.m_nTrackID);
                        }
                        else
                        {
                            RequestPlayBack(GetParentUid(m_CurrentPlayerInfo.uid), m_CurrentPlayerInfo.uid, record.m_tEnd.AddSeconds(-30));
                        } 

                        // The repeat button follows whether the control now holds any record data.
                        if(this.PlayerTimeLine.TimeLineCtrl.IsExistRecData())
                        {
                            EnabledRepeatBtn(true);
                        }
                        else
                        {
                            EnabledRepeatBtn(false);
                        }                        
                    }
                    else
                    {
                        // The wanted time is recorded, so playback starts exactly there. The
                        // current track ID is sent only after an overlap change; otherwise a plain
                        // request at the timestamp is used.
                        if (bChangedOverlapID && m_PlayBackRecTime.wYear != 0)
                        {
                            RequestPlayBackWtihTrackID(GetParentUid(m_CurrentPlayerInfo.uid), m_CurrentPlayerInfo.uid, m_PlayBackRecTime, m_nCurTrackId);
                        }
                        else
                        {
                            RequestPlayBack(GetParentUid(m_CurrentPlayerInfo.uid), m_CurrentPlayerInfo.uid, m_CurrentPlayerInfo.timestamp);
                        }

                        // The repeat end is POST_TIME seconds after the event time, passed through
                        // GetAvaliableEndRepeatTime. Example: an event at 12:00:00 with POST_TIME
                        // 30 asks for 12:00:30.
                        SYSTEM_TIME endRepeattime = m_CurrentPlayerInfo.EventOccurTime.AddSeconds((Single)this.PlayerTimeLine.TimeLineCtrl.POST_TIME);
                        m_EndRepeatTime = this.PlayerTimeLine.TimeLineCtrl.GetAvaliableEndRepeatTime(endRepeattime);

                        if (this.PlayerTimeLine.TimeLineCtrl.IsExistRecData())
                        {
                            EnabledRepeatBtn(true);
                        }
                        else
                        {
                            EnabledRepeatBtn(false);
                        }
                    }

                }
                else
                {
                    // The search found no records: repeat is disabled, but playback is still
                    // requested at the timestamp.
                    EnabledRepeatBtn(false);
                    RequestPlayBack(GetParentUid(m_CurrentPlayerInfo.uid), m_CurrentPlayerInfo.uid, m_CurrentPlayerInfo.timestamp);
                }
            }

            // One response uses up the overlap-change flag, so the next search goes back to
            // checking the player's timestamp.
            bChangedOverlapID = false;
            
            return 0;
        }

        /// <summary>
        /// Linear scan with both bounds inclusive, so a time equal to a record's start or end
        /// counts as recorded. An empty list gives false.
        /// </summary>
        private Boolean IsRecorded(List<SearchTime.Record> lstRecord, SYSTEM_TIME playbacktime)
        {
            foreach (SearchTime.Record rec in lstRecord)
            {
                if (playbacktime >= rec.m_tStart && playbacktime <= rec.m_tEnd)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Builds one explicit-playback unicast media request for a single track and passes it to
        /// PlaybackNextItem. Screen display settings are refreshed from SysInfo first, when it
        /// exists.
        /// </summary>
        private void RequestPlayBackWtihTrackID(Guid Pid, Guid Uid, SYSTEM_TIME time, Int32 nTrackID)
        {
            MediaReq medReq = new MediaReq();
            SystemInfo info = m_DataCenter.SysInfo;
            if (info != null)
            {
                m_xScreen.SetParam(info.m_nDisplayOSD, info.m_nDateFormat, info.m_nTimeFormat, info.m_bViewCamName2, info.m_bKeepAspectRatio, info.m_nEventSingleMode, info.m_nUseLowVideoUID, info.m_nFullDecChannel, info.m_nDeblockingChannel, 0, false);
            }

            // When the parent recorder is found and has a time zone, the DST flag of the start
            // time is set from that zone; otherwise the flag passed in is kept.
            Recorder recorder = new Recorder(Guid.Empty, Guid.Empty, RECORDER_TYPE.RECORDER_TYPE_NONE);
            if (Search_DeviceInfo(Pid, ref recorder))
            {
                if( null != recorder.m_TimeZone )
                    time.bDST = recorder.m_TimeZone.IsDaylightSavingTime(time.ToDateTime()) ? (byte)1 : (byte)0;
            }

            // The request always targets tile 1 of this screen and carries a single TimeInfo
            // holding only a start time.
            medReq.m_nScreenID = (UInt32)m_xScreen.nScreenID;
            medReq.m_nTileID = 1;
            medReq.ParentUuid = Pid;
            medReq.m_nTrackID = nTrackID; 
            MediaReq.TimeInfo timeInfo = new MediaReq.TimeInfo();
            timeInfo.m_tStart = time;
            medReq.m_lstTime.Add(timeInfo);

            medReq.m_nStreamType = STREAM_TYPE.STREAM_TYPE_EXPLAYBACK_UNICAST;
            medReq.Uuid = Uid;
            // m_InitialPlayTime keeps the requested start, including the DST flag set above.
            m_InitialPlayTime = time;

            // The list is seeded with the request itself and handed to PlaybackNextItem by ref.
            List<MediaReq> lstMediaReq = new List<MediaReq>();
            lstMediaReq.Add(medReq);

            PlaybackNextItem(medReq, ref lstMediaReq);
        }

        /// <summary>
        /// Handles a calendar response for the month of the player's timestamp; m_aCalendar is read
        /// at index day-1, and a value of 1 marks a day that has recordings.
        /// </summary>
        private void Res_SearchCalendar(RequestObj ResObj)
        {
            if (ResObj.m_lstData.Count == 0)
            {
                return;
            }

            SearchTime st = ResObj.m_lstData[0] as SearchTime;
            if (st != null)
            {
                Int32 requestday = 0;
                if( st.m_aCalendar != null )
                {
                    // Example: a timestamp on the 15th reads m_aCalendar[14].
                    if (st.m_aCalendar[m_CurrentPlayerInfo.timestamp.wDay - 1] == 1)
                    {
                        requestday = m_CurrentPlayerInfo.timestamp.wDay;
                    }

                    // A recorded day is searched in full, from 00:00:00 to 23:59:59. The range is
                    // stored in m_CurStartTime and m_CurEndTime so refresh and overlap changes can
                    // search it again.
                    if (requestday != 0)
                    {
                        SYSTEM_TIME startTime = new SYSTEM_TIME(m_CurrentPlayerInfo.timestamp.wYear, m_CurrentPlayerInfo.timestamp.wMonth, requestday, 0, 0, 0, 0);
                        SYSTEM_TIME endTime = new SYSTEM_TIME(m_CurrentPlayerInfo.timestamp.wYear, m_CurrentPlayerInfo.timestamp.wMonth, requestday, 23, 59, 59, 0);

                        m_CurStartTime = startTime;
                        m_CurEndTime = endTime;
                        RequestTimeLineByCalendar(ResObj.m_nNodeUuid, startTime, endTime);
                    }
                    else
                    {
                        // No recordings on that day: the stored range is reset, which
                        // m_btnTimLineRefresh_Click checks before it refreshes, and playback is
                        // requested at the timestamp directly.
                        EnabledRepeatBtn(false);	//Replay button disable
                        m_CurStartTime.Reset();
                        m_CurEndTime.Reset();
                        RequestPlayBack(GetParentUid(m_CurrentPlayerInfo.uid), m_CurrentPlayerInfo.uid, m_CurrentPlayerInfo.timestamp);
                    }
                }
            }
        }

        /// <summary>
        /// Thin entry point that passes straight through to Request_TimeLineInfo.
        /// </summary>
        public void RequestTimeLineByCalendar(Guid nPlaybackUID, SYSTEM_TIME startTime, SYSTEM_TIME endTime)
        {
            Request_TimeLineInfo(nPlaybackUID, startTime, endTime);
        }

        /// <summary>
        /// Searches with track -1, the value Res_SearchTimeRecord treats as having no track ID.
        /// </summary>
        public void Request_TimeLineInfo(Guid nPlaybackUID, SYSTEM_TIME startTime, SYSTEM_TIME endTime)
        {
            Request_TimeLineInfoWithOverlapTrackID(nPlaybackUID, startTime, endTime, -1);

            return;
        }

        /// <summary>
        /// Sends a SEARCH_TIME_RECORD request for one camera to its parent recorder, then an
        /// overlap-track query for that recorder. Nothing is sent when the uid is not a Camera or
        /// its parent is not a Recorder.
        /// </summary>
        public void Request_TimeLineInfoWithOverlapTrackID(Guid nPlaybackUID, SYSTEM_TIME startTime, SYSTEM_TIME endTime, Int32 TrackID)
        {
            Camera cam = m_DataCenter.GetChannel(nPlaybackUID) as Camera;
            if (cam != null)
            {
                Recorder recorder = m_DataCenter.GetChannel(cam.ParentUuid) as Recorder;
                if (recorder != null)
                {
                    // Both filters start at 0 because SetReqestRecTypeCondition only ORs flags
                    // into them.
                    RECORD_TYPE recType = 0;
                    IV_EVENT_TYPE ivEvtType = 0;
                    SetReqestRecTypeCondition(ref recType, ref ivEvtType);

                    SearchTime findTime = new SearchTime();


                    // The DST flags of both bounds are first set from the recorder's time zone, if
                    // it has one.
                    if (null != recorder.m_TimeZone)
                    {
                        startTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(startTime.ToDateTime()) ? (byte)1 : (byte)0;
                        endTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(endTime.ToDateTime()) ? (byte)1 : (byte)0;
                    }


                    // Near the end of DST the flags are overridden. A start inside the window [DST
                    // end minus 3600 s, DST end], both bounds inclusive, is marked DST, and an end
                    // inside that window is marked standard time. Example: if DST ends at 03:00,
                    // the window is 02:00 to 03:00.
                    SYSTEM_TIME endTimeOfDaylightSaving = TimeLineCommonFuction.GetDaylightSavingEndTime(recorder.Uuid, startTime.wYear);
                    SYSTEM_TIME DSTMinus1Hour = endTimeOfDaylightSaving.AddSeconds(-3600);

                    if (DSTMinus1Hour.ToDateTime() <= startTime.ToDateTime() && endTimeOfDaylightSaving.ToDateTime() >= startTime.ToDateTime())
                        startTime.bDST = 1;

                    if (DSTMinus1Hour.ToDateTime() <= endTime.ToDateTime() && endTimeOfDaylightSaving.ToDateTime() >= endTime.ToDateTime())
                        endTime.bDST = 0;


                    findTime.m_tStart = startTime;
                    findTime.m_tEnd = endTime;

                    findTime.m_nTrackID = TrackID; 

                    findTime.Uuid = recorder.Uuid;
                    findTime.m_nStreamType = STREAM_TYPE.STREAM_TYPE_EXPLAYBACK_UNICAST;
                    findTime.m_nRecType = recType;
                    findTime.m_nIVEvtType = ivEvtType;
                    findTime.m_lstCamUuid.Add(nPlaybackUID);

                    // The request is keyed by the camera uid, not by the recorder.
                    RequestObj Req = new RequestObj(REQ_TYPE.SEARCH_TIME_RECORD);
                    Req.m_lstData.Add(findTime);	//Search Option.
                    Req.m_nNodeUuid = nPlaybackUID;
                    this.Request(ref Req);


                    // After each time search an overlap-track query follows; RequestOverlapTrackID
                    // sends it only for a recorder that reports SUPPORT_FIND_OVERLAP_TRACK_ID.
                    List<Recorder> re = new List<Recorder>() { recorder };
                    RequestOverlapTrackID(re);
                }
            }
            return;
        }

        /// <summary>
        /// Every category flag is set true, so each mapped category index adds its flags. Indexes
        /// with no case add nothing, and results are ORed into the caller's values, never cleared.
        /// </summary>
        private void SetReqestRecTypeCondition(ref RECORD_TYPE recType, ref IV_EVENT_TYPE ivEvtType)
        {
            bool[] bCategoryList = new bool[CATEGORYSEARCH_CNT];
            for (int i = 0; i < bCategoryList.Length; i++)
                bCategoryList[i] = true;


            for (int i = 0; i < bCategoryList.Length; i++)
            {
                // Indexes below ANALYTICS_MD_DETECTION map to RECORD_TYPE flags; that index and
                // those above map to IV_EVENT_TYPE flags.
                if (i < (int)CommonLib.CATEGORY_TYPE.ANALYTICS_MD_DETECTION)
                {
                    if (bCategoryList[i])
                    {
                        switch (i)
                        {
                            // The PRE category adds two record-type flags at once.
                            case (int)CommonLib.CATEGORY_TYPE.PRE:
                                recType |= RECORD_TYPE.PRE_ALARMONLY;
                                recType |= RECORD_TYPE.PRE_SCHEDULE;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ALARM_IN:
                                recType |= RECORD_TYPE.ALARMIN_ONLY;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.SHOCK_DETECTION:
                                recType |= RECORD_TYPE.SHOCKALM_ONLY;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.MOTION_DETECTION:
                                recType |= RECORD_TYPE.MD_ONLY;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.MANUALALM:
                                recType |= RECORD_TYPE.MANUALALM_ONLY;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.VIDEOLOSS:
                                recType |= RECORD_TYPE.ETC_DISPLAY_VIDEOLOSS;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ARECODER_ERROR:
                                recType |= RECORD_TYPE.ARECORDER_FAIL;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.AUDIO_DETECTION:
                                recType |= RECORD_TYPE.SENSOR_ALARM;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ALARM_OUT:
                                recType |= RECORD_TYPE.ALARM_OUT;
                                break;
                        }
                    }
                }
                else
                {
                    if (bCategoryList[i])
                    {
                        switch (i)
                        {
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_MD_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.MD_START;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_SECRET_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.SD_START;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_THEFT_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.TD_START;
                                break;
                            // This category adds both the start and the end event flag.
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_LDFD_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.LDFD_START;
                                ivEvtType |= IV_EVENT_TYPE.LDFD_END;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_IA_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.IA_START;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_DEFOCUS_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.DEFOCUS_START;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_LINE_CROSSING_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.CROSSING_START;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_RD_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.RD_START;
                                break;
                            case (int)CommonLib.CATEGORY_TYPE.ANALYTICS_VDA_DETECTION:
                                ivEvtType |= IV_EVENT_TYPE.IV_MD_START;
                                break;
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Returns the first instant of the timestamp's month, e.g. any day in March gives March 1,
        /// 00:00:00. An all-zero timestamp gives a default SYSTEM_TIME instead.
        /// </summary>
        private SYSTEM_TIME GetStartTime()
        {
            SYSTEM_TIME Time = new SYSTEM_TIME(m_CurrentPlayerInfo.timestamp.wYear, m_CurrentPlayerInfo.timestamp.wMonth, 1, 0, 0, 0, 0);

            if (m_CurrentPlayerInfo.timestamp.wYear == 0 && m_CurrentPlayerInfo.timestamp.wMonth == 0 && m_CurrentPlayerInfo.timestamp.wDay == 0)
            {
                return new SYSTEM_TIME();
            }

            return Time;
        }

        /// <summary>
        /// Returns the last second of the timestamp's month, e.g. February in a leap year gives the
        /// 29th at 23:59:59. A month outside 1–12, which makes getMonthDays return 0, or an
        /// all-zero timestamp gives a default SYSTEM_TIME.
        /// </summary>
        private SYSTEM_TIME GetEndTime()
        {
            SYSTEM_TIME Time;

            Int32 lastDayOfMonth = getMonthDays(m_CurrentPlayerInfo.timestamp.wYear, m_CurrentPlayerInfo.timestamp.wMonth);
            if (lastDayOfMonth == 0 || (m_CurrentPlayerInfo.timestamp.wYear == 0 && m_CurrentPlayerInfo.timestamp.wMonth == 0 && m_CurrentPlayerInfo.timestamp.wDay == 0))
            {
                return new SYSTEM_TIME();
            }


            Time = new SYSTEM_TIME(m_CurrentPlayerInfo.timestamp.wYear, m_CurrentPlayerInfo.timestamp.wMonth, lastDayOfMonth, 23, 59, 59, 0);

            return Time;
        }

        /// <summary>
        /// Returns the day count of month m in year y, or 0 for any m outside 1–12.
        /// </summary>
        private Int32 getMonthDays(Int32 y, Int32 m)
        {
            Int32 daysOfMonth;

            switch (m)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    daysOfMonth = 31;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    daysOfMonth = 30;
                    break;
                case 2: 			// What day is February 29   
                    {
                        // Gregorian rule: divisible by 4 but not by 100, or divisible by 400. So y
                        // = 1900 gives 28 and y = 2000 gives 29.
                        if ((y % 4 == 0 && y % 100 != 0) || y % 400 == 0)
                        {
                            daysOfMonth = 29;
                        }
                        else
                        {
                            daysOfMonth = 28;
                        }
                    }
                    break;
                default:
                    daysOfMonth = 0;
                    break;
            }

            return daysOfMonth;
        }

        /// <summary>
        /// Sends a SEARCH_CALENDAR request covering the whole month of the player's timestamp to
        /// the camera's recorder. Unlike the time search it sets no record-type filter and no track
        /// ID.
        /// </summary>
        public void Request_SearchCalendar(Guid nPlayBackUID)
        {

            SYSTEM_TIME startTime = GetStartTime();
            SYSTEM_TIME endTime = GetEndTime();


            Camera cam = m_DataCenter.GetChannel(nPlayBackUID) as Camera;
            if( null != cam )
            {
                Recorder recorder = m_DataCenter.GetChannel(cam.ParentUuid) as Recorder;
                if (recorder != null)
                {
                    // DST flags for both month bounds come from the recorder's time zone, when it
                    // has one.
                    if( null != recorder.m_TimeZone )
                    {
                        startTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(startTime.ToDateTime()) ? (byte)1 : (byte)0;
                        endTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(endTime.ToDateTime()) ? (byte)1 : (byte)0;
                    }

                    SearchTime findTimeINFO = new SearchTime();
                    findTimeINFO.m_tStart = startTime;
                    findTimeINFO.m_tEnd = endTime;
                    findTimeINFO.Uuid = recorder.Uuid;
                    findTimeINFO.m_nStreamType = STREAM_TYPE.STREAM_TYPE_EXPLAYBACK_UNICAST;
                    findTimeINFO.m_lstCamUuid.Add(nPlayBackUID);

                    RequestObj Req = new RequestObj();
                    Req.m_lstData.Add(findTimeINFO);	//Search Option.
                    Req.m_nNodeUuid = nPlayBackUID;
                    Req.m_nCommand = REQ_TYPE.SEARCH_CALENDAR;	
                    this.Request(ref Req);
                }
            }
        }


        /// <summary>
        /// Zoom in raises the scale mode by one, capped at TimeLineType_Day. When the new mode is 6
        /// or 7, the timeline's buttons are moved down and its font is shrunk before the mode is
        /// applied.
        /// </summary>
        private void m_btnTimelineZoomIn_Click(object sender, EventArgs e)
        {
            Int32 CurTimeScale = this.PlayerTimeLine.TimeLineCtrl.GetTimeScaleMode();
            CurTimeScale = CurTimeScale + 1;
            if (CurTimeScale > ((int)EN_TIMELINETIME_TYPE.TimeLineType_Day))
                CurTimeScale = (int)EN_TIMELINETIME_TYPE.TimeLineType_Day;

            if (CurTimeScale == 6 || CurTimeScale == 7)
            {
                this.PlayerTimeLine.btnLocationDown();
                this.PlayerTimeLine.TextFontDown();
            }
                
            this.PlayerTimeLine.TimeLineCtrl.SetTimeScaleMode(CurTimeScale);
        }

        /// <summary>
        /// Zoom out lowers the scale mode by one, floored at 0. When the new mode is 4 or 5, the
        /// buttons are moved up and the font is enlarged.
        /// </summary>
        private void m_btnTimelineZoomOut_Click(object sender, EventArgs e)
        {
            Int32 CurTimeScale = this.PlayerTimeLine.TimeLineCtrl.GetTimeScaleMode();
            CurTimeScale = CurTimeScale - 1;
            if (CurTimeScale < 0)
                CurTimeScale = 0;

            if (CurTimeScale == 4 || CurTimeScale == 5)
            {
                this.PlayerTimeLine.btnLocationUp();
                this.PlayerTimeLine.TextFontUp();
            }

            this.PlayerTimeLine.TimeLineCtrl.SetTimeScaleMode(CurTimeScale);
        }

        # region [ define Delegate ]
        /// <summary>
        /// Signatures the overlap-track and reset methods use to call themselves again on the UI
        /// thread.
        /// </summary>
        public delegate void DeleReceiveSearchOverlapTrackID(SearchOverlapTrack lstTrackID);
        public delegate void DeleUIEnable();
        public delegate void DeleRequestOverlapTrackID(List<Recorder> selectedDevList);
        public delegate void DeleBtnUIEnable();
        #endregion

        /// <summary>
        /// Rebuilds the track list and combo from a response on the UI thread. Combo item i holds
        /// the index i, and m_lstTrackID[i] holds the matching track ID, so SelectedIndex is the
        /// index into m_lstTrackID.
        /// </summary>
        private void ReceiveSearchOverlapTrackID(SearchOverlapTrack lstTrackID)
        {
            if (combo_Overlap.InvokeRequired)
            {
                var d = new DeleReceiveSearchOverlapTrackID(ReceiveSearchOverlapTrackID);
                this.Invoke(d, new object[] { lstTrackID });
            }
            else
            {
                // The previous selection is kept if it was above 0; otherwise it falls back to 0.
                Int32 selectedIndex = 0;
                if (combo_Overlap.SelectedIndex > 0)
                    selectedIndex = combo_Overlap.SelectedIndex;

                m_lstTrackID.Clear();
                combo_Overlap.Clear();
                for (int i = 0; i < lstTrackID.m_lstTrackID.Count; ++i)
                {
                    combo_Overlap.Insert(i, i);
                    m_lstTrackID.Insert(i, lstTrackID.m_lstTrackID[i]);
                }

                ShowOverlapComboBox();

                // With no tracks Count - 1 is -1, so no selection is restored. The handler is
                // detached while the selection is restored, so restoring it does not start a new
                // search.
                if (selectedIndex >= 0 && combo_Overlap.Count - 1 >= selectedIndex)
                {
                    this.combo_Overlap.SelectionChanged -= combo_Overlap_SelectedIndexChanged;
                    combo_Overlap.SelectedIndex = selectedIndex;
                    this.combo_Overlap.SelectionChanged += combo_Overlap_SelectedIndexChanged;
                }
                // Clears the flag set by a user pick, so the next ResetTimeLineUI clears the combo
                // again.
                bSelectedOvelapCombo = false;
            }
        }

        /// <summary>
        /// A user pick of an overlap track turns repeat mode off, clears the timeline and closes
        /// the current media. It then searches the stored day range again with the chosen track ID.
        /// bChangedOverlapID makes the next Res_SearchTimeRecord check m_PlayBackRecTime and play
        /// with the track.
        /// </summary>
        public void combo_Overlap_SelectedIndexChanged(object sender, EventArgs args)
        {
            bSelectedOvelapCombo = true;
            bChangedOverlapID = true;

            m_bRepeatPlayBack = false;
            PlayerTimeLine.TimeLineCtrl.bDrawingRepeatSection = false;
            m_btnRepeatPlay.ButtonToggled = false;
            PlayerTimeLine.ResetUILocation();

            ClearTimeSearchList();
            MediaCloseByUser(false);

            SYSTEM_TIME RequestTime = m_CurrentPlayerInfo.timestamp;

            DateTime time = RequestTime.ToDateTime();
            Request_TimeLineInfoWithOverlapTrackID(m_CurrentPlayerInfo.uid, m_CurStartTime, m_CurEndTime, m_lstTrackID[combo_Overlap.SelectedIndex]);
        }

        /// <summary>
        /// On the UI thread, empties the cached search list and the control's record data, clears
        /// its screen-assign flag and redraws.
        /// </summary>
        public void ClearTimeSearchList()
        {
            if (PlayerTimeLine.InvokeRequired)
            {
                var d_UIEnable = new DeleUIEnable(this.ClearTimeSearchList);
                this.Invoke(d_UIEnable, new object[] { });
            }
            else
            {
                m_lstSearchTime.Clear();
                this.PlayerTimeLine.TimeLineCtrl.SetScreenAssignFlag(false);
                this.PlayerTimeLine.TimeLineCtrl.ClearRecData();
                this.PlayerTimeLine.TimeLineCtrl.ReDrawControl();
            }
        }

        /// <summary>
        /// Sends REQ_SEARCH_OVERLAP_TRACK only when exactly one recorder is given and it reports
        /// the find-overlap capability; otherwise nothing happens.
        /// </summary>
        private void RequestOverlapTrackID(List<Recorder> selectedDevList)
        {
            if (combo_Overlap.InvokeRequired)
            {
                var d_UIEnable = new DeleRequestOverlapTrackID(this.RequestOverlapTrackID);
                this.Invoke(d_UIEnable, new object[] { selectedDevList });
            }
            else
            {
                if (selectedDevList.Count == 1 && (selectedDevList[0].Capability & DEV_CAPABILITY.SUPPORT_FIND_OVERLAP_TRACK_ID) == DEV_CAPABILITY.SUPPORT_FIND_OVERLAP_TRACK_ID)
                {
                    Recorder device = selectedDevList[0];

                    CommonLib.Control.SearchOverlapTrack find = new CommonLib.Control.SearchOverlapTrack();
                    // The query covers the whole day of the player's timestamp, with DST flags
                    // from the recorder's time zone when it has one.
                    DateTime dt = m_CurrentPlayerInfo.timestamp.ToDateTime();

                    find.Uuid = device.Uuid;
                    SYSTEM_TIME sysTimeStart = new SYSTEM_TIME(dt.Year, dt.Month, dt.Day, 0, 0, 0, 0);
                    SYSTEM_TIME sysTimeEnd = new SYSTEM_TIME(dt.Year, dt.Month, dt.Day, 23, 59, 59, 0);

                    if (null != selectedDevList[0].m_TimeZone)
                    {
                        sysTimeStart.bDST = (byte)(selectedDevList[0].m_TimeZone.IsDaylightSavingTime(sysTimeStart.ToDateTime()) ? 1 : 0);
                        sysTimeEnd.bDST = (byte)(selectedDevList[0].m_TimeZone.IsDaylightSavingTime(sysTimeEnd.ToDateTime()) ? 1 : 0);
                    }

                    find.m_tStart = sysTimeStart;
                    find.m_tEnd = sysTimeEnd;

                    RequestObj req = new RequestObj(REQ_TYPE.REQ_SEARCH_OVERLAP_TRACK);
                    req.m_nNodeUuid = m_CurrentPlayerInfo.uid;
                    req.m_lstData.Add(find);
                    this.Request(ref req);
                }
            }
        }

        /// <summary>
        /// Seeks the selected tile to curTime on the current track. The call is ignored while
        /// repeat playback is on.
        /// </summary>
        public void setCurTimeSelectedItem(Guid nUID, SYSTEM_TIME curTime, SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime)
        {
            if (m_bRepeatPlayBack == true)
            {
                return;
            }
            else
                m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.SET_PLAY, 1, curTime, m_nCurTrackId);
        }

        /// <summary>
        /// Takes the track ID from the combo's selection when the index is within m_lstTrackID,
        /// clears the timeline and searches again. It always returns 0.
        /// </summary>
        public int RequestTimeLineForRefresh(Guid nPlaybackUID, SYSTEM_TIME startTime, SYSTEM_TIME endTime, int sumOfMediaOpenAndTimeLine)
        {
            if(combo_Overlap.SelectedIndex >= 0 && m_lstTrackID.Count >= 0 && combo_Overlap.SelectedIndex < m_lstTrackID.Count)
                m_nCurTrackId = m_lstTrackID[combo_Overlap.SelectedIndex]; 
            ClearTimeSearchList();

            int RequestSenario = 0;
            Request_TimeLineInfoWithOverlapTrackID(nPlaybackUID, startTime, endTime, m_nCurTrackId);
            return RequestSenario;
        }

        /// <summary>
        /// Refresh does nothing when no day range is stored (year 0) or the stored start year is
        /// 1970.
        /// </summary>
        private void m_btnTimLineRefresh_Click(object sender, EventArgs e)
        {
            if (m_CurStartTime.wYear == 0 || m_CurStartTime.wYear == 1970)
                return;

            RequestTimeLineForRefresh(m_CurrentPlayerInfo.uid, m_CurStartTime, m_CurEndTime, 1);
        }



        /// <summary>
        /// Puts the timeline back into a state with no tracks: repeat is off, the track is -1, the
        /// track list is empty, the repeat button is disabled and the control's UI is reset.
        /// </summary>
        private void ResetTimeLineUI()
        {
            if (combo_Overlap.InvokeRequired)
            {
                var d_UIEnable = new DeleBtnUIEnable(this.ResetTimeLineUI);
                this.Invoke(d_UIEnable, new object[] { });
            }
            else
            {
                m_bRepeatPlayBack = false;
                PlayerTimeLine.TimeLineCtrl.bDrawingRepeatSection = false;
                m_btnRepeatPlay.ButtonToggled = false;

                PlayerTimeLine.TimeLineCtrl.ReDrawControl();
                m_nCurTrackId = -1;
                m_lstTrackID.Clear();
                m_btnRepeatPlay.Enabled = false;

                PlayerTimeLine.TimeLineCtrl.ResetUI();

                // The combo is cleared only when the reset did not follow a user pick, with the
                // handler detached so clearing does not start a search.
                if (!bSelectedOvelapCombo)
                {
                    this.combo_Overlap.SelectionChanged -= combo_Overlap_SelectedIndexChanged;
                    combo_Overlap.Clear();
                    this.combo_Overlap.SelectionChanged += combo_Overlap_SelectedIndexChanged;
                }

                // Resetting the start time blocks refresh until a new day range is stored.
                m_CurStartTime.Reset();	//초기화

                ClearTimeSearchList();
                ShowOverlapComboBox();
            }
        }

        /// <summary>
        /// Toggles repeat mode unless sequential playback is running. The window runs from the
        /// event time minus PRE_TIME to the event time plus POST_TIME, with the end passed through
        /// GetAvaliableEndRepeatTime; both times are read from SysInfo on every toggle.
        /// </summary>
        private void m_btnRepeatPlay_Click(object sender, EventArgs e)
        {
            if (!m_seqPlayBack.m_bIsSeqPlay)
            {
                m_bRepeatPlayBack = !m_bRepeatPlayBack;
                PlayerTimeLine.TimeLineCtrl.bDrawingRepeatSection = m_bRepeatPlayBack;

                SystemInfo info = m_DataCenter.SysInfo;
                PlayerTimeLine.TimeLineCtrl.PRE_TIME = info.m_nSeqPlayPreTime;
                PlayerTimeLine.TimeLineCtrl.POST_TIME = info.m_nSeqPlayPostTime;
                m_btnRepeatPlay.ButtonToggled = m_bRepeatPlayBack;

                m_EndRepeatTime = m_CurrentPlayerInfo.EventOccurTime.AddSeconds((Single)this.PlayerTimeLine.TimeLineCtrl.POST_TIME);

                m_EndRepeatTime = this.PlayerTimeLine.TimeLineCtrl.GetAvaliableEndRepeatTime(m_EndRepeatTime);


                // If the window starts after the timestamp, the timestamp moves forward to the
                // start. Example: an event at 12:00:00 with PRE_TIME 10 starts the window at
                // 11:59:50, so a timestamp of 11:59:00 becomes 11:59:50.
                m_StartRepeatTime = m_CurrentPlayerInfo.EventOccurTime.AddSeconds((Single)(-this.PlayerTimeLine.TimeLineCtrl.PRE_TIME));
                if (m_StartRepeatTime > m_CurrentPlayerInfo.timestamp)
                    m_CurrentPlayerInfo.timestamp = m_StartRepeatTime;


                // Turning repeat on with record data present restarts playback at the timestamp
                // and returns without a redraw; turning it off only redraws.
                if (m_bRepeatPlayBack && this.PlayerTimeLine.TimeLineCtrl.IsExistRecData())
                {
                    Reqeust_MediaControl(MEDIA_CONTROL.SET_PLAY, 1, m_CurrentPlayerInfo.timestamp);
                    return;
                }

                PlayerTimeLine.TimeLineCtrl.ReDrawControl();
            }
        }

        /// <summary>
        /// The overlap combo is shown, at a fixed position, only when there is more than one track
        /// ID.
        /// </summary>
        public void ShowOverlapComboBox()
        {
            if (m_lstTrackID.Count > 1)
            {
                combo_Overlap.Visible = true;
                combo_Overlap.Location = new System.Drawing.Point(347, 358);
            }
            else
            {
                combo_Overlap.Visible = false;
            }
            
            // Without activation of this license capability, the goto controls and the repeat
            // button move to fixed x positions and keep their y positions.
            if (!LicenseHandler.CheckActivation(LICENSE_CAP.OPAQUE_LICENSE))
            {
                m_lbGoto.Location = new System.Drawing.Point(130, m_lbGoto.Location.Y);
                m_GotoTimePicker.Location = new System.Drawing.Point(165, m_GotoTimePicker.Location.Y);
                m_picSeparteIndicator.Location = new System.Drawing.Point(294, m_picSeparteIndicator.Location.Y);
                m_btnGoto.Location = new System.Drawing.Point(248, m_btnGoto.Location.Y);
                m_btnRepeatPlay.Location = new System.Drawing.Point(299, m_btnRepeatPlay.Location.Y);
            }
        }
    }
}
