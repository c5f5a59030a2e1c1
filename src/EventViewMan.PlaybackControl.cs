/*
 * Turns playback button presses on a screen tile into media-control requests for the current
 * event. PlaybackCtrl dispatches on the pressed control. Day playback, or a tile without rights,
 * reopens a single playback-browser stream; PLAY requests authority; the four direction buttons go
 * through PlayBackward and PlayForward; pause, resume, live, first and last call
 * Reqeust_MediaControl directly. The calls share m_nSpeed, m_PlayBackRecTime, m_CurrentPlayerInfo,
 * m_bBackFard and the m_seqPlayBack flags. Because m_nSpeed is kept between calls, repeated
 * direction presses keep doubling the speed until it passes the tile's cap and wraps back to 1 or
 * -1.
 */
using System;
using System.Windows.Forms;
using CommonLib;
using CommonCustomControlLib;
using XScreenCtrl;
using System.Collections.Generic;
using DllGoogleMapViewerMan;
using System.Threading;
using CommonMessageForms;
using CommonCustomControlLib.CustomControls.CustomTimeLine;
using CommonCustomControlLib.CustomControls;
using CommonCustomControlLib.CustomControls.Event;
using ReportLib;
using CommonLib.Channels;
using CommonMenuControlLib;
using CommonLib.Control;
using Microsoft.Win32;
using DllEventViewMan.Properties;
using XTile;

namespace DllEventViewMan
{
    public partial class EventViewMan : CommonCustomControlLib.DockingCustomForm
    {
        #region Public Enumurator

        /// <summary>
        /// Only CONTINUE has an explicit value; the rest count up from it, so UNKNOWN is 18.
        /// Inserting or reordering a member shifts every later value, which changes the meaning of
        /// any category stored or exchanged as a number.
        /// </summary>
        public enum CATEGORY_TYPE
        {
            CONTINUE = 0,
            MANUAL, ALARM, MOTION, LOSS,
            AUDIO_DETECT, EDGE_STORAGE_BACKUP, USER_DEFINED_EVENT,
            IV, PASS, ENTER, EXIT, APPEAR, TRACKING, FACE_DETECTING, SCENE_CHANGE, IV_NORMAL, RS_DEFOCUS,
            UNKNOWN
        }

        #endregion

        /// <summary>
        /// In this file, uid builds the browser-stream request and gates PLAY when it is
        /// Guid.Empty. The year, month and day of timestamp are compared with m_PlayBackRecTime to
        /// decide whether playback restarts at that day's midnight.
        /// </summary>
        public struct PlayerInfo
        {
            public System.Guid uid;
            public string loguid;
            public SYSTEM_TIME timestamp;
            public SYSTEM_TIME EventOccurTime;
        }

        #region Variables

        /// <summary>
        /// Static, so this one lock object is shared by every EventViewMan instance, not held per
        /// window.
        /// </summary>
        private static object m_listviewlocker = new object();

        #endregion

        #region Delegate

        public delegate void DelegateSetText();
        public delegate void DelePlayBackUIEnable(bool bEnable);
        public delegate void DeleSearchFailMessagePopUp();

        private delegate void DeleInitDeviceNode(TreeNodeCollection _node);

        private delegate void InitDeviceSelectionNodeDelegate(TreeNodeCollection _node);

        #region delegate functions


        private delegate void Dele_Request(RequestObj obj);
        private delegate void Dele_Integer(int cmd);
        private delegate void DeleSetConfirmText(CommonLib.Control.Log _log, ref DataListViewEx EventList);
        private delegate void Dele_Res(RequestObj LogObj);

        private delegate void Dele_ParseEventTagObj(CommonCustomControlLib.CustomControls.Event.EventLogTagObj obj);

        private delegate void Dele_MediaControl(CommonLib.MEDIA_CONTROL MediaControlType, int speed, CommonLib.SYSTEM_TIME time);
        private delegate void Dele_Color(List<int> lst);
        private delegate void Dele_GoogleSeqPlayValue(string strTotal, string strCurrentRowIndex);
        private delegate void Dele_UID(Guid uid);
        #endregion
        /// <summary>
        /// Sets a backup.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <param name="FilePath">The file path.</param>
        public delegate void Dele_EventlogBackup(int cmd, string FilePath);
        /// <summary>
        /// Log Search 
        /// </summary>
        public delegate void LogHistoryDelegate(object logquery);

        private delegate void DeleSetDeivceTreeCheckStatus(TreeNodeCollection TreeNode , List<string> lstStrings , TREE_TYPE n);

        private delegate void DeleSetCurPlaySpeed(int nSpeed , int nPlayType , bool bForward);

        #endregion

        #region Public Methods
        /// <summary>
        /// Playback Control단에서 사용자가 입력한 Control값을 medaiserver에 요청할 제어명령으로 바꾸어 Request 합니다.
        /// </summary>
        /// <param name="tile">클릭한 Tile</param>
        /// <param name="nCtrl">클릭한 버튼</param>
        public void PlaybackCtrl(Tile tile, PLAYBACK_CONTROL nCtrl)
        {
            // Cleared on every button press. PlayBackward sets it back to true, so any other
            // control leaves the view out of backward mode.
            m_bBackFard = false;

            //Day Playback End
            if (nCtrl == PLAYBACK_CONTROL.DAY_PLAYBACK || tile.Status.m_bNoRight)
            {
                m_xScreen.SetSelecteTilePlaybackActivate(false);

                #region SEQ PLAY
                if (m_seqPlayBack.m_bIsSeqPlay == true)
                {
                    StopSeqPlay();
                }
                else
                {
                    m_xScreen.MediaClose_AllTiles(false);
                }
                #endregion

                // Blocks the calling thread for 100 ms between closing the tiles and issuing the
                // new open.
                System.Threading.Thread.Sleep(100);
                MediaReq ReqObj = new MediaReq();
                ReqObj.m_nScreenID = m_xScreen.nScreenID;
                ReqObj.m_nTileID = 1;
                ReqObj.ParentUuid = m_nAlreadyGetPid;
                ReqObj.m_nStreamType = STREAM_TYPE.STREAM_TYPE_PLAYBACK_BROWSER;
                ReqObj.Uuid = m_CurrentPlayerInfo.uid;

                List<MediaReq> lstMediaReq = new List<MediaReq>();
                lstMediaReq.Add(ReqObj);
                m_xScreen.MediaOpen_FromEmptyTile(ref lstMediaReq, false, false);
            }
            //Play
            else if (nCtrl == PLAYBACK_CONTROL.PLAY)
            {
               // With no current event selected, PLAY does nothing. Otherwise all tiles are closed
               // first, then authority is requested for the event's parent uid.
               if (m_CurrentPlayerInfo.uid != Guid.Empty)
                {
                    m_xScreen.MediaClose_AllTiles(false);                    
                    Request_Authority(GetParentUid(m_CurrentPlayerInfo.uid), true);                    
                }
            }
            else if (nCtrl == PLAYBACK_CONTROL.BACKWARD)
            {
                if (tile.bMediaOpen == false)
                    return;
                PlayBackward(false);
                
            }
            else if (nCtrl == PLAYBACK_CONTROL.FORWARD)
            {
                if (tile.bMediaOpen == false)
                    return;
                PlayForward(false);                 
            }
            else if (nCtrl == PLAYBACK_CONTROL.SLOW_BACKWARD)
            {
                // Unlike the other direction buttons, this one does not check tile.bMediaOpen.
                // PlayBackward then checks m_bMediaOpen on the selected tile's status instead.
                PlayBackward(true);
            }
            else if (nCtrl == PLAYBACK_CONTROL.SLOW_FORWARD)
            {
                if (tile.bMediaOpen == false)
                    return;
                PlayForward(true);
            }
            else if (nCtrl == PLAYBACK_CONTROL.PAUSE)
            {
                if (tile.bMediaOpen == false)
                    return;
                // Pause sends speed 0 and resets m_nSpeed to 1, so the next forward press starts
                // again from 2.
                m_nSpeed = 1;
                Reqeust_MediaControl(MEDIA_CONTROL.PAUSE, 0, m_PlayBackRecTime);                
            }
            else if (nCtrl == PLAYBACK_CONTROL.RESUME)
            {
                if (tile.bMediaOpen == false)
                    return;
                // If the stored position is on a different date than the event, resume starts at
                // 00:00:00 on the event's date. That time is built in a local variable, so
                // m_PlayBackRecTime itself is not changed here, unlike in PlayBackward and
                // PlayForward.
                if (m_PlayBackRecTime.wYear != m_CurrentPlayerInfo.timestamp.wYear || m_PlayBackRecTime.wMonth != m_CurrentPlayerInfo.timestamp.wMonth || m_PlayBackRecTime.wDay != m_CurrentPlayerInfo.timestamp.wDay)
                {
                    m_nSpeed = 1;
                    SYSTEM_TIME m_playBackTime = new SYSTEM_TIME();
                    m_playBackTime.wYear = m_CurrentPlayerInfo.timestamp.wYear;
                    m_playBackTime.wMonth = m_CurrentPlayerInfo.timestamp.wMonth;
                    m_playBackTime.wDay = m_CurrentPlayerInfo.timestamp.wDay;
                    m_playBackTime.wHour = 0;
                    m_playBackTime.wMinute = 0;
                    m_playBackTime.wSecond = 0;

                    Reqeust_MediaControl(MEDIA_CONTROL.PLAY, 1, m_playBackTime);
                    return;
                }
                else
                {
                    m_nSpeed = 1;
                    Reqeust_MediaControl(MEDIA_CONTROL.PLAY, 1, m_PlayBackRecTime);
                }
            }
            else if (nCtrl == PLAYBACK_CONTROL.LIVE)
            {
                if (tile.bMediaOpen == false)
                    return;
                m_nSpeed = 1;
                // Checks the selected tile's status rather than the tile argument before asking to
                // move to live. The timeline is redrawn either way.
                CommonLib.Control.TileStatus Status = m_xScreen.GetSelectedTileStatus();
                if (Status.m_bMediaOpen == true)
                {
                    Reqeust_MediaControl(MEDIA_CONTROL.MOVE2LIVE, 1, m_InitialPlayTime);
                }

                PlayerTimeLine.TimeLineCtrl.ReDrawControl();
            }
            else if (nCtrl == PLAYBACK_CONTROL.LAST)
            {                
                #region SEQ PLAY
                // Skipped once sequential play has flagged forward play as finished. Otherwise
                // LAST is sent at speed 1 with a 1970-01-01 00:00:00 timestamp instead of the
                // current position.
                if (m_seqPlayBack.m_bIsFinishNormalPaly == true)
                    return;
                #endregion

                m_bBackFard = false;
                CommonLib.Control.TileStatus Status = m_xScreen.GetSelectedTileStatus();
                if (Status != null && Status.m_bMediaOpen == true)
                {
                    SYSTEM_TIME ZeroTimeStamp = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);

                    Reqeust_MediaControl(MEDIA_CONTROL.LAST, 1, ZeroTimeStamp);
                }
            }
            else if (nCtrl == PLAYBACK_CONTROL.FIRST)
            {                
                #region SEQ PLAY
                // Mirrors LAST for the reverse direction and is skipped once sequential play has
                // flagged reverse play as finished.
                if (m_seqPlayBack.m_bIsFinishReversePlay == true)
                    return;
                #endregion
                m_bBackFard = false;
                CommonLib.Control.TileStatus Status = m_xScreen.GetSelectedTileStatus();
                if (Status != null && Status.m_bMediaOpen == true)
                {
                    // Only the day-of-month is compared, so the same day number in another month
                    // also passes. A position of 10:15:00 sends LAST at speed -1 and marks the
                    // sequence as reverse; a position of exactly 00:00:00 sends nothing.
                    if (m_PlayBackRecTime.wDay == m_InitialPlayTime.wDay)              
                    {
                        if (m_PlayBackRecTime.wHour != 0 ||
                            m_PlayBackRecTime.wMinute != 0 ||
                            m_PlayBackRecTime.wSecond != 0)
                        {
                            SYSTEM_TIME ZeroTimeStamp = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
                            m_seqPlayBack.m_bReverse = true;
                            Reqeust_MediaControl(MEDIA_CONTROL.LAST, -1, ZeroTimeStamp);
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Playback 을 역방향으로 제어합니다.
        /// </summary>
        /// <param name="bSlow">True면, slow 재생을 시작합니다.</param>
        public void PlayBackward(bool bSlow)
        {            
            // With no selected tile, or when its media is not open, the method returns without
            // touching m_nSpeed.
            CommonLib.Control.TileStatus tilestatus = m_xScreen.GetSelectedTileStatus();

            if (tilestatus == null)
                return;

            if (tilestatus.m_bMediaOpen)
            {
                int nMaxSpeedCap = 0;
               
                // The backward cap comes from the tile's speed capability. A cap of 0 means
                // backward play is unavailable, so the method returns before any state changes.
                nMaxSpeedCap = CommUtil.GetMaxBackwardSpeedCap(tilestatus.m_nPlaySpeedCapV2);

                if (nMaxSpeedCap == 0)
                    return;
                
                nMaxSpeedCap *= (-1);

                // Worked trace with a cap of 8, which becomes -8: any forward speed such as 4 goes
                // to -1, then -2, -4 and -8. The next press gives -16, which is below -8 and wraps
                // to -1. A stored 0 doubles to 0 and is forced to -1 by the last check.
                if (m_nSpeed > 0) {
                    m_nSpeed = -1;
                } else {
                    m_nSpeed *= 2;
                }
                if (m_nSpeed < nMaxSpeedCap)
                    m_nSpeed = -1;
                if (m_nSpeed >= 0)
                    m_nSpeed = -1;

                // When the stored position is on a different date than the event, it is snapped to
                // 00:00:00 on the event's date before the request. This makes direction changes
                // after moving to another day start at that day's beginning.
                if (m_PlayBackRecTime.wYear != m_CurrentPlayerInfo.timestamp.wYear || m_PlayBackRecTime.wMonth != m_CurrentPlayerInfo.timestamp.wMonth || m_PlayBackRecTime.wDay != m_CurrentPlayerInfo.timestamp.wDay)
                {
                    
                    m_PlayBackRecTime.wYear = m_CurrentPlayerInfo.timestamp.wYear;
                    m_PlayBackRecTime.wMonth = m_CurrentPlayerInfo.timestamp.wMonth;
                    m_PlayBackRecTime.wDay = m_CurrentPlayerInfo.timestamp.wDay;
                    m_PlayBackRecTime.wHour = 0;
                    m_PlayBackRecTime.wMinute = 0;
                    m_PlayBackRecTime.wSecond = 0;
                }                

                #region SEQ PLAY
                // During sequential play, a tile that has data is marked as playing in reverse,
                // and the forward-finished flag is cleared. If the previous media open failed, the
                // sequence is also restarted through PlaySequential before the control request is
                // sent.
                if (m_seqPlayBack.m_bIsSeqPlay == true)
                {
                    if (tilestatus.m_bNoData == false)
                    {
                        m_seqPlayBack.m_bReverse = true;
                        m_seqPlayBack.m_bIsFinishNormalPaly = false;
                    }                    
                    if (m_seqPlayBack.m_bIsFailMediaOpen == true)
                    {
                        m_seqPlayBack.m_bReverse = true;
                        m_seqPlayBack.m_bIsFinishNormalPaly = false;
                        PlaySequential();
                    }
                }
                #endregion              

                // Set only after the speed and position are settled. Normal and slow play send the
                // same negative m_nSpeed and differ only in the PLAY or SLOW_PLAY command.
                m_bBackFard = true;                
                if (!bSlow)
                {
                    Reqeust_MediaControl(MEDIA_CONTROL.PLAY, m_nSpeed, m_PlayBackRecTime);
                    return;
                }
                Reqeust_MediaControl(MEDIA_CONTROL.SLOW_PLAY, m_nSpeed, m_PlayBackRecTime);                
            }
        }

        /// <summary>
        /// Playback 을 순방향으로 재생합니다.
        /// </summary>
        /// <param name="bSlow">True면, slow 재생을 시작합니다.</param>
        public void PlayForward(bool bSlow)
        {           
            CommonLib.Control.TileStatus tilestatus = m_xScreen.GetSelectedTileStatus();

            if (tilestatus == null)
                return;

            if (tilestatus.m_bMediaOpen)
            {
                int nMaxSpeedCap = 0;
                // A forward cap of 0 returns with m_nSpeed unchanged.
                nMaxSpeedCap = CommUtil.GetMaxForwardSpeedCap(tilestatus.m_nPlaySpeedCapV2);

                if (nMaxSpeedCap == 0)
                    return;

                // Worked trace with a cap of 8: 1 goes to 2, then 4, then 8, and 16 exceeds the
                // cap and wraps to 1. A negative speed such as -4 doubles to -8 and the last check
                // resets it to 1, so switching from reverse always starts forward at 1.
                m_nSpeed *= 2;
                if (m_nSpeed > nMaxSpeedCap)
                    m_nSpeed = 1;
                if (m_nSpeed <= 0)
                    m_nSpeed = 1;

                // Same date snap as in PlayBackward. The request then uses 00:00:00 on the event's
                // date whenever the stored position drifted to another day.
                if (m_PlayBackRecTime.wYear != m_CurrentPlayerInfo.timestamp.wYear || m_PlayBackRecTime.wMonth != m_CurrentPlayerInfo.timestamp.wMonth || m_PlayBackRecTime.wDay != m_CurrentPlayerInfo.timestamp.wDay)
                {
                   
                    m_PlayBackRecTime.wYear = m_CurrentPlayerInfo.timestamp.wYear;
                    m_PlayBackRecTime.wMonth = m_CurrentPlayerInfo.timestamp.wMonth;
                    m_PlayBackRecTime.wDay = m_CurrentPlayerInfo.timestamp.wDay;
                    m_PlayBackRecTime.wHour = 0;
                    m_PlayBackRecTime.wMinute = 0;
                    m_PlayBackRecTime.wSecond = 0;
                }

                #region SEQ PLAY
                // Mirror of the backward branch: it clears the reverse flag and the
                // reverse-finished flag, and restarts the sequence when the last media open
                // failed.
                if (m_seqPlayBack.m_bIsSeqPlay == true)
                {
                    if (tilestatus.m_bNoData == false)
                    {
                        m_seqPlayBack.m_bReverse = false;
                        m_seqPlayBack.m_bIsFinishReversePlay = false;
                    }
                    if (m_seqPlayBack.m_bIsFailMediaOpen == true)
                    {
                        m_seqPlayBack.m_bReverse = false;
                        m_seqPlayBack.m_bIsFinishReversePlay = false;
                        PlaySequential();
                    }
                }
                #endregion

                // The forward direction sends the positive m_nSpeed with PLAY, or with SLOW_PLAY
                // when bSlow is set.
                if (!bSlow)
                {
                    Reqeust_MediaControl(MEDIA_CONTROL.PLAY, m_nSpeed, m_PlayBackRecTime);
                    return;
                }
                Reqeust_MediaControl(MEDIA_CONTROL.SLOW_PLAY, m_nSpeed, m_PlayBackRecTime);                
            }
        }
        #endregion
    }
}
