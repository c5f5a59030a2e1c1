/*
 * Handles the request-layer responses that drive the event viewer: the first-data setup, authority
 * grant and release, media open and close, and instant playback of a logged event. Playback runs
 * as a chain. Res_InstantPlayBack picks the camera and its parent unit and asks for authority.
 * Res_SearchAuthrority, on a grant, either starts sequence playback or asks for a calendar, and
 * Res_MediaOpen then sets the playback UI and speed. MediaCloseByUser closes all tiles and waits
 * on a handle that Res_MediaClose signals. m_nAlreadyGetPid holds the parent unit whose authority
 * is held (Guid.Empty when none), and m_nReqId with m_bNeedtoGetAuth carries a pending grant
 * across a release.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls;
using CommonCustomControlLib.CustomControls.Event;
using System.Windows.Forms.Integration;
using DllGoogleMapViewerMan;


using XScreenCtrl;

using CommonModuleLib;
using XmlLib;
using win = System.Windows;
using CommonMessageForms;
using DllGoogleMapViewerMan.Common;
using ReportLib;
using TimeZoneInfo = CommonLib.TimeZoneInfo2;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        /// <summary>
        /// Language 열을 얻어오기 위해 만들었습니다.
        /// </summary>
        /// <param name="ResObj"></param>
        public void Res_GetObject(RequestObj ResObj)
        {
            // An exception from any setup step is only traced, so the later steps in this block
            // are skipped but nothing reaches the caller.
            try
            {
                // Only a FIRST_DATA response runs this one-time setup; every response, FIRST_DATA
                // or not, still reaches m_LiveSideMenu below.
                if (ResObj.m_nSubCommand == SUB_REQ_TYPE.FIRST_DATA)
                {
                    SetComponentLanguage();

                    // Only the first GIS config is read; with an empty list
                    // GMapConstSet.LicenseKey keeps whatever value it had.
                    List<BaseConfig> lstGIS = m_DataCenter.GetConfigList(CONFIGURATION_TYPE.GIS);
                    if (lstGIS.Count > 0)
                    {
                        // The key is stored before any location view is built in the loop below.
                        GISServerInfo GIS = (BaseConfig)lstGIS[0] as GISServerInfo;
                        if (GIS != null)
                        {
                            GMapConstSet.LicenseKey = GIS.m_strLicense;
                        }
                    }

                    // Goolge MAP SHOW
                    List<BaseConfig> list = m_DataCenter.GetConfigList(CONFIGURATION_TYPE.ACCESSORYVIEW_EVENT);
                    // Groups are not merged: each enabled group initialises the location view
                    // again and may overwrite m_bGooglePermission, so the last such group in list
                    // order decides.
                    for (int i = 0; i < list.Count; i++)
                    {
                        UserGroup userGroup = list[i] as UserGroup;
                        // Each mask is compared for equality, so every bit of the mask must be
                        // set; a group without the VIEWER_EBASLE bits is skipped and gets no
                        // location view.
                        if (userGroup != null && ((userGroup.m_nPermission & (long)USERGROUP_PERMISSION.VIEWER_EBASLE) == (long)USERGROUP_PERMISSION.VIEWER_EBASLE))
                        {
                            
                            // A group with the VIEWER_GMAP bits gets the GIS view if the license
                            // capability is active, and the plain view if it is not.
                            if ((userGroup.m_nPermission & (long)USERGROUP_PERMISSION.VIEWER_GMAP) == (long)USERGROUP_PERMISSION.VIEWER_GMAP)
                            {
                                if (LicenseHandler.CheckActivation(LICENSE_CAP.GOOGLE_MAP))
                                {
                                    // The label is retitled only on the GIS path; the plain path
                                    // keeps its current text.
                                    this.m_lblEventLocation.Text = this.m_CommonLanguage.GetText("IDS_CMS_GOOGLE_EVENT_LOCATION");
                                    InitControlGISLocation();
                                }
                                else
                                {
                                    InitControlLocation();
                                }
                                // Permission becomes true only when m_bGoogleLicensed is also set;
                                // otherwise the flag keeps its earlier value on this path.
                                if (m_bGoogleLicensed)
                                {
                                    m_bGooglePermission = true;
                                }
                            }
                            else
                            {
                                // Without VIEWER_GMAP the permission is cleared explicitly, even
                                // if an earlier group had set it.
                                InitControlLocation();
                                m_bGooglePermission = false;
                            }
                        }
                    }

                    // With no SysInfo, m_nDateFormat and m_nTimeFormat keep their earlier values,
                    // which are still pushed to the list views below.
                    if (m_DataCenter.SysInfo != null)
                    {
                        SystemInfo sysInfo = m_DataCenter.SysInfo;

                        this.m_nCurLanguageType = sysInfo.m_nLanguage;
                        // The boolean becomes 1 or 0; ShowMultiPasswordPopUp tests it with > 0 to
                        // choose Name2 over Name.
                        m_nViewCameraNameOfDevice = sysInfo.m_bViewCamName2 ? 1 : 0;

                        // The last two arguments are always 0 and false from this call.
                        m_xScreen.SetParam(sysInfo.m_nDisplayOSD, sysInfo.m_nDateFormat, sysInfo.m_nTimeFormat, sysInfo.m_bViewCamName2, sysInfo.m_bKeepAspectRatio, sysInfo.m_nEventSingleMode, sysInfo.m_nUseLowVideoUID, sysInfo.m_nFullDecChannel, sysInfo.m_nDeblockingChannel, 0, false);

                        this.m_nDateFormat = sysInfo.m_nDateFormat;
                        this.m_nTimeFormat = sysInfo.m_nTimeFormat;
                    }

                    // The live list and the search list always get the same date and time formats.
                    m_LiveEventListView.DateFormatType = this.m_nDateFormat;
                    m_LiveEventListView.TimeFormatType = this.m_nTimeFormat;
                    m_EventSearchListView.DateFormatType = this.m_nDateFormat;
                    m_EventSearchListView.TimeFormatType = this.m_nTimeFormat;
                    // The log manager sees only FIRST_DATA responses; the side menu sees all of
                    // them.
                    this.m_LogManager.OnResponse(ResObj);
                }

                ///GetObject()로 받은 결과에 대해서 UI에 업데이트하는 작업
                m_LiveSideMenu.OnResponse(ResObj);
            }
            catch (Exception exp)
            {
                System.Diagnostics.Trace.WriteLine(exp.ToString());
            }

        }

        /// <summary>
        /// Called from Res_SearchAuthrority while m_SearchAuthLock is held. Invoke blocks the
        /// calling thread until this method returns on the UI thread, and ShowDialog is modal. So
        /// when a new dialog is shown, the caller waits until the user closes it.
        /// </summary>
        public void ShowMultiPasswordPopUp(RequestObj ResObj)
        {
            if (this.InvokeRequired)
            {
                // The call re-enters this same method on the UI thread, where InvokeRequired is
                // false.
                Dele_Request mpp = this.ShowMultiPasswordPopUp;
                this.Invoke(mpp, new object[] { ResObj });
                return;
            }
            // The screen that currently holds this form is handed to the dialog constructor.
            System.Windows.Forms.Screen tempScreen = System.Windows.Forms.Screen.FromControl(this);

            // m_CurrentPlayerInfo.uid is the camera chosen by Res_InstantPlayBack before authority
            // was requested.
            Camera camera = GetCameraInfo(m_CurrentPlayerInfo.uid);
            // The dialog is cached in multipwForm: a live instance is only activated, and a
            // missing or handle-less one is built and shown.
            if (multipwForm == null)
            {
                multipwForm = new CommonMessageForms.MultiPasswordForm(tempScreen);
                multipwForm.TopMost = true;
                multipwForm.Owner = this;
                // The recorder is looked up from the camera's parent; if the parent is not a
                // Recorder, ID and DeviceName stay at the dialog's defaults.
                Recorder recorder = this.m_DataCenter.GetChannel(camera.ParentUuid) as Recorder;
                if (recorder != null)
                {
                    multipwForm.ID = recorder.NetInfo.m_strID;
                    if (m_nViewCameraNameOfDevice > 0)
                    {
                        // Device name shows as "Name(address)", using Name2 when
                        // m_nViewCameraNameOfDevice is 1.
                        multipwForm.DeviceName = string.Format("{0}({1})", recorder.Name2, recorder.PeerAddress);
                    }
                    else
                    {
                        multipwForm.DeviceName = string.Format("{0}({1})", recorder.Name, recorder.PeerAddress);
                    }
                }
                multipwForm.AuthorityParentUID = camera.ParentUuid;
                multipwForm.CamearUID = camera.Uuid;
                // Removing before adding leaves exactly one subscription, even if this instance
                // was wired before.
                multipwForm.OKEvent -= new EventHandler(multipwForm_OKEvent);
                multipwForm.OKEvent += new EventHandler(multipwForm_OKEvent);
                // The OK handler sends a new grant request carrying the extra passwords.
                multipwForm.ShowDialog();
            }
            else
            {
                // A created handle means the form still exists, so it is brought forward instead
                // of opening a second copy.
                if (multipwForm.IsHandleCreated)
                {
                    multipwForm.Activate();
                }
                else
                {
                    // A cached form without a handle is disposed and rebuilt with the same steps
                    // as the first-time branch above.
                    multipwForm.Dispose();
                    multipwForm = null;
                    multipwForm = new CommonMessageForms.MultiPasswordForm(tempScreen);
                    multipwForm.TopMost = true;
                    multipwForm.Owner = this;
                    Recorder recorder = this.m_DataCenter.GetChannel(camera.ParentUuid) as Recorder;
                    if (recorder != null)
                    {
                        multipwForm.ID = recorder.NetInfo.m_strID;
                        if (m_nViewCameraNameOfDevice > 0)
                        {
                            multipwForm.DeviceName = string.Format("{0}({1})", recorder.Name2, recorder.PeerAddress);
                        }
                        else
                        {
                            multipwForm.DeviceName = string.Format("{0}({1})", recorder.Name, recorder.PeerAddress);
                        }
                    }
                    multipwForm.AuthorityParentUID = camera.ParentUuid;
                    multipwForm.CamearUID = camera.Uuid;
                    multipwForm.OKEvent -= new EventHandler(multipwForm_OKEvent);
                    multipwForm.OKEvent += new EventHandler(multipwForm_OKEvent);
                    multipwForm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 현재 Auth 상태를 알려줌
        /// </summary>
        /// <param name="ResObj"></param>
        public void Res_SearchAuthrority(RequestObj ResObj)
        {
            // Multi Client에서 PlayBack시 겪는 문제를 lock 처리로 방지
            lock (this.m_SearchAuthLock)
            {
                CommonLib.Control.SearchAuthority data = (CommonLib.Control.SearchAuthority)ResObj.m_lstData[0];

                // May be null: the grant success path and the release path both return early in
                // that case.
                Camera camera = GetCameraInfo(m_CurrentPlayerInfo.uid);
                if (ResObj.m_nSubCommand == SUB_REQ_TYPE.RSP_GRANT_AUTH)
                {
                    // ALREADY_GRANTED_AUTHORITY is handled the same as a fresh grant.
                    if ((ResObj.m_nResCode == RES_CODE.NONE) || (ResObj.m_nResCode == RES_CODE.ALREADY_GRANTED_AUTHORITY))
                    {
                        if (camera == null)
                        {
                            System.Diagnostics.Trace.WriteLine("[Event] Camera Info Not Found");
                            return;
                        }
                        // The parent unit is recorded as holding authority; Res_InstantPlayBack
                        // compares later events against it to decide whether to release first.
                        m_nAlreadyGetPid = camera.ParentUuid;
                        // Only cameras with Capability bit 0x08 go on to playback or a calendar
                        // search; otherwise authority is kept but nothing more is requested.
                        if (0x08 == (0x08 & (long)camera.Capability))
                        {
                            // Step-Forward/Step-Backward 버튼으로 캘린더를 구하지 않아도 됨.
                            if (m_seqPlayBack.m_bIsSeqPlay)
                            {
                                // In sequence playback the media check timer starts and playback
                                // is requested straight at the stored timestamp.
                                m_seqPlayBack.StartMediaCheckTimer();
                                RequestPlayBack(camera.ParentUuid, camera.Uuid, m_CurrentPlayerInfo.timestamp);
                            }
                            else
                            {
                                // In single playback the calendar for the camera is searched
                                // first.
                                Request_SearchCalendar(camera.Uuid);
                            }
                        }
                    }
                    else if (ResObj.m_nResCode == RES_CODE.MULTI_PASSWORD_MEMBER_LOGIN)
                    {
                        //멀티패스워드 모드일 경우,패스워드창을 띄움

                        m_seqPlayBack.StopMediaCheckTimer();
                        // The wait flag is cleared and the held unit is reset only after this call
                        // returns, which is after the dialog closes if a new one was shown.
                        ShowMultiPasswordPopUp(ResObj); //멀티 패스워드창 띄움
                        // m_bWait is always changed under waitLocker, matching
                        // Res_InstantPlayBack.
                        lock (waitLocker)
                        {
                            if (m_bWait)
                            {
                                m_bWait = false;
                            }
                        }
                        // No authority is held until the grant sent by the OK handler succeeds.
                        m_nAlreadyGetPid = Guid.Empty;
                    }
                    else
                    {
                        // Any other result code is a failed grant: the wait is cleared and no unit
                        // is recorded.
                        lock (waitLocker)
                        {
                            if (m_bWait)
                            {
                                m_bWait = false;
                            }
                        }
                        m_nAlreadyGetPid = Guid.Empty;
                    }

                }
                else if (ResObj.m_nSubCommand == SUB_REQ_TYPE.RSP_RELEASE_AUTH)
                {
                    if (camera == null)
                    {
                        return;
                    }

                    // A failed release leaves m_nAlreadyGetPid and m_bNeedtoGetAuth unchanged.
                    if (ResObj.m_nResCode == RES_CODE.NONE)
                    {
                        /// PlayBack.cs에서 PlayBack map 클릭했을 때 Alarm gis map 클릭했을 때 Auth 변경해주기 위해
                        this.m_seqPlayBack.m_bGetReleaseAuthority = true;
                        // Set by Res_InstantPlayBack when an event on a different unit arrives;
                        // the release of the old unit then triggers the grant for m_nReqId.
                        if (m_bNeedtoGetAuth) // Alarm재생 시, 이전에 보던 Unit 해지 후,, 현재 드래그 "놓기"한 Unit을 GetAuth 해줌
                        {
                            m_bNeedtoGetAuth = false;
                            // The capability is read from the newly chosen camera, because
                            // Res_InstantPlayBack already set m_CurrentPlayerInfo.uid to it.
                            if (0x08 == (0x08 & (long)camera.Capability))
                            {
                                // m_nAlreadyGetPid is not changed here; the grant response sets it
                                // to the new unit.
                                Request_Authority(m_nReqId, true);
                            }
                            else
                            {
                                m_nAlreadyGetPid = Guid.Empty;
                            }
                        }
                        else
                        {
                            m_nAlreadyGetPid = Guid.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only an OK result sends anything. It builds a SEARCH / REQ_GRANT_AUTH request for the
        /// camera's parent on the ARCHIVE stream, with passwords 2, 3 and 4 added in that order.
        /// Its response comes back through Res_SearchAuthrority.
        /// </summary>
        void multipwForm_OKEvent(object sender, EventArgs e)
        {
            if (multipwForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                RequestObj ReqObj = new RequestObj();
                ReqObj.m_nNodeUuid = multipwForm.CamearUID;
                ReqObj.m_nCommand = REQ_TYPE.SEARCH;
                ReqObj.m_nScreenID = m_xScreen.nScreenID;
                CommonLib.Control.SearchAuthority data = new CommonLib.Control.SearchAuthority();
                data.Uuid = multipwForm.AuthorityParentUID;
                data.m_nStreamType = STREAM_TYPE.ARCHIVE;
                data.m_MultiPasswordInfo.AdditionalPasswordList.Add(multipwForm.PASSWORD2);
                data.m_MultiPasswordInfo.AdditionalPasswordList.Add(multipwForm.PASSWORD3);
                data.m_MultiPasswordInfo.AdditionalPasswordList.Add(multipwForm.PASSWORD4);
                ReqObj.m_lstData.Add(data);
                ReqObj.m_nSubCommand = SUB_REQ_TYPE.REQ_GRANT_AUTH;
                Request(ref ReqObj);
            }
        }

        /// <summary>
        /// Only responses for screen ID 20 touch the main screen, the playback UI and sequence
        /// playback. Other screen IDs go to m_winGoogleControl when it exists. The return value is
        /// 0 on every path.
        /// </summary>
        private Int32 Res_MediaOpen(RequestObj ResObj)
        {
            CommonLib.Control.MediaReq mr = ResObj.m_lstData[0] as CommonLib.Control.MediaReq;
            if (mr != null)
            {
                if (mr.m_nScreenID != 20)
                {
                    if (m_winGoogleControl != null)
                    {
                        m_winGoogleControl.NotifyResponse(ResObj); 
                    }
                    return 0;
                }
                // A failed open notifies the screen, disables the playback UI and deactivates
                // playback on the selected tile; sequence playback state is left as it is.
                if (ResObj.m_nResCode != RES_CODE.NONE)
                {
                    if (mr.m_nScreenID == 20)
                    {
                        m_xScreen.OnResponse(ResObj);
                        PlayBackUIEnable(false);
                        m_xScreen.SetSelecteTilePlaybackActivate(false);
                    }
                }
                else
                {
                    if (mr.m_nScreenID == 20)
                    {
                        m_xScreen.OnResponse(ResObj);
                    }
                    // In sequence playback m_lstRowIndex and m_lstDateTime are parallel lists.
                    // Forward playback opened the first entry, and reverse playback opened the
                    // last one.
                    if (m_seqPlayBack.m_bIsSeqPlay)
                    {
                        m_seqPlayBack.m_bIsFailMediaOpen = false;
                        if (m_seqPlayBack.m_bReverse == false)
                        {
                            // The event info and the linked camera names shown are those of the
                            // first queued row.
                            ParseEventInfo((EventLogTagObj)m_EventSearchListView.GetTagByStringIndex(m_seqPlayBack.m_lstRowIndex[0]));
                            List<Guid> al = new List<Guid>();
                            al.Add(m_seqPlayBack.m_nCurrentUID);
                            GetLinkedCameraName(al);
                            SetCamreaCombo(false);

                            List<int> lstRowIndex = new List<int>();
                            lstRowIndex.Add(m_seqPlayBack.m_lstRowIndex[0]);
                            // Every row sharing the first entry's time is highlighted with it. For
                            // example, times [t1, t1, t2] with rows [4, 7, 9] highlight rows 4 and
                            // 7.
                            for (int i = 1; i < m_seqPlayBack.m_lstDateTime.Count; i++)
                            {
                                if (m_seqPlayBack.m_lstDateTime[i] == m_seqPlayBack.m_lstDateTime[0])
                                {
                                    lstRowIndex.Add(m_seqPlayBack.m_lstRowIndex[i]);
                                }
                            }

                            this.m_EventSearchListView.SetRowColor(EventCommonLib.GetPlayingRowsColor, lstRowIndex);

                            // Forward speed is capped by the tile's maximum forward speed. For
                            // example, a cap of 8 with m_nSpeed 16 plays at 8, and 8 is stored as
                            // the sequence speed.
                            var maxSpeedCap = CommUtil.GetMaxForwardSpeedCap(m_xScreen.GetSelectedTileStatus().m_nPlaySpeedCapV2);
                            if (maxSpeedCap < m_nSpeed)
                            {
                                Reqeust_MediaControl(MEDIA_CONTROL.PLAY, maxSpeedCap, m_CurrentPlayerInfo.timestamp);
                                m_seqPlayBack.m_nSeqPlaySpeed = maxSpeedCap;
                            }
                            else
                            {
                                Reqeust_MediaControl(MEDIA_CONTROL.PLAY, m_nSpeed, m_CurrentPlayerInfo.timestamp);
                                m_seqPlayBack.m_nSeqPlaySpeed = m_nSpeed;
                            }
                        }
                        else
                        {
                            // Reverse playback uses the last queued row, mirroring the forward
                            // branch.
                            ParseEventInfo((EventLogTagObj)m_EventSearchListView.GetTagByStringIndex(m_seqPlayBack.m_lstRowIndex[m_seqPlayBack.m_lstRowIndex.Count - 1]));
                            List<Guid> al = new List<Guid>();
                            al.Add(m_seqPlayBack.m_nCurrentUID);
                            GetLinkedCameraName(al);
                            SetCamreaCombo(false);

                            List<int> lstRowIndex = new List<int>();
                            lstRowIndex.Add(m_seqPlayBack.m_lstRowIndex[m_seqPlayBack.m_lstRowIndex.Count - 1]);
                            // Walks backward from the second-to-last entry, collecting rows whose
                            // time equals the last entry's time.
                            for (int i = m_seqPlayBack.m_lstRowIndex.Count - 2; i > -1; i--)
                            {
                                if (m_seqPlayBack.m_lstDateTime[i] == m_seqPlayBack.m_lstDateTime[m_seqPlayBack.m_lstRowIndex.Count - 1])
                                {
                                    lstRowIndex.Add(m_seqPlayBack.m_lstRowIndex[i]);
                                }
                            }
                            this.m_EventSearchListView.SetRowColor(EventCommonLib.GetPlayingRowsColor, lstRowIndex);

                            
                            var maxSpeedCap = CommUtil.GetMaxBackwardSpeedCap(m_xScreen.GetSelectedTileStatus().m_nPlaySpeedCapV2);
                            // The backward cap is negated so it compares with negative reverse
                            // speeds. For example, cap 4 gives -4: m_nSpeed -8 plays at -4, while
                            // m_nSpeed -2 stays -2.
                            maxSpeedCap *= -1;
                            if (m_nSpeed < maxSpeedCap)
                            {
                                Reqeust_MediaControl(MEDIA_CONTROL.PLAY, maxSpeedCap, m_CurrentPlayerInfo.timestamp);
                                m_seqPlayBack.m_nSeqPlaySpeed = maxSpeedCap;
                            }
                            else
                            {
                                Reqeust_MediaControl(MEDIA_CONTROL.PLAY, m_nSpeed, m_CurrentPlayerInfo.timestamp);
                                m_seqPlayBack.m_nSeqPlaySpeed = m_nSpeed;
                            }
                        }
                    }

                    // Only an ARCHIVE open on screen 20 activates the tile for playback. The
                    // playback UI is enabled only outside sequence playback.
                    if (mr.m_nScreenID == 20 && mr.m_nStreamType == STREAM_TYPE.ARCHIVE)
                    {
                        if (!m_seqPlayBack.m_bIsSeqPlay)
                        {
                            PlayBackUIEnable(true);
                        }

                        m_xScreen.SetSelecteTilePlaybackActivate(true);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Stores bRequierdRelease for Res_MediaClose. When media is open, it closes all tiles and
        /// waits up to 500 ms for Res_MediaClose to signal m_MediaCloseHandle. After the wait,
        /// whether signalled or timed out, the handle is disposed and nulled under _handleLock, so
        /// a later close response finds null and skips Set.
        /// </summary>
        private void MediaCloseByUser(bool bRequierdRelease)
        {
            this.m_bRequierdRelease = bRequierdRelease;
            TileStatus ts = m_xScreen.GetSelectedTileStatus();
            // With no selected tile nothing is closed, though the release flag has already been
            // stored.
            if (ts != null)
            {
                if (ts.m_bMediaOpen)
                {
                    lock (this._handleLock)
                    {
                        // An existing handle is reused rather than replaced.
                        if (this.m_MediaCloseHandle == null)
                        {
                            this.m_MediaCloseHandle = new ManualResetEvent(false);
                        }
                    }
                    // Tells Res_MediaClose that this close was asked for here, which changes its
                    // release and sequence handling.
                    this.isMediaCloseByUser = true;
                    m_xScreen.MediaClose_AllTiles(false);

                    // A timeout is not treated as an error; execution continues the same way.
                    this.m_MediaCloseHandle.WaitOne(500);

                    lock (this._handleLock)
                    {
                        if (this.m_MediaCloseHandle != null)
                        {
                            this.m_MediaCloseHandle.Close();
                            this.m_MediaCloseHandle.Dispose();
                            this.m_MediaCloseHandle = null;
                        }
                    }

                }
                else
                {
                    // No media is open, so no close response will come to release the authority;
                    // when the caller asked for a release, it is released here directly if one is held.
                    if (bRequierdRelease && m_nAlreadyGetPid != Guid.Empty)
                    {
                        Request_Authority(m_nAlreadyGetPid, false);
                    }
                    // With nothing open, no close response will arrive to finish a requested stop
                    // of sequence playback, so it is finished here.
                    if (m_seqPlayBack.m_bIsStopSeqPlayCmd == true)
                    {
                        FinishSeqPlay();
                    }
                }
            }
        }

        private int Res_MediaClose(RequestObj ResObj)
        {
            CommonLib.Control.MediaReq mr = ResObj.m_lstData[0] as CommonLib.Control.MediaReq;
            if (mr != null)
            {
                // Every non-zero screen ID resets the timeline UI, including screens whose
                // response is then forwarded to the map control.
                if (mr.m_nScreenID != 0)
                {
                    ResetTimeLineUI(); 
                }

                if (mr.m_nScreenID == 20)
                {
                    // Pause and speed return to normal play (speed 1) after any close on screen
                    // 20.
                    m_bIsPaused = false;
                    m_nSpeed = 1;

                    bool bSkipIsSeqPlay = false;
                    // A close that asked for release releases the parent exactly once;
                    // bSkipIsSeqPlay stops the check below from releasing it a second time.
                    if (this.m_bRequierdRelease)
                    {
                        Request_Authority(mr.ParentUuid, false);
                        this.m_bRequierdRelease = false;
                        bSkipIsSeqPlay = true;
                    }

                    // A close not started by MediaCloseByUser also releases once. A user close
                    // without the release flag keeps authority, which Res_InstantPlayBack relies
                    // on when replaying on the same unit.
                    if (this.isMediaCloseByUser == false && bSkipIsSeqPlay == false)
                    {
                        Request_Authority(mr.ParentUuid, false);
                    }

                    // A sequence that ends through a close not started by MediaCloseByUser is
                    // finished here.
                    if (this.isMediaCloseByUser == false && m_seqPlayBack.m_bIsSeqPlay)
                    {
                        FinishSeqPlay();
                    }

                    if (m_seqPlayBack.m_bIsStopSeqPlayCmd == true)
                    {
                        FinishSeqPlay();
                    }

                    // The flag is reset before the waiting thread is woken.
                    this.isMediaCloseByUser = false;

                    // Set runs under _handleLock, so it cannot meet the handle while
                    // MediaCloseByUser is disposing it.
                    lock (this._handleLock)
                    {
                        if (this.m_MediaCloseHandle != null)
                        {
                            this.m_MediaCloseHandle.Set();
                        }
                    }
                    PlayBackUIEnable(false);
                }
                else
                {
                    // Exceptions from the map control are swallowed so the close response always
                    // returns 0.
                    try
                    {
                        if (m_winGoogleControl != null)
                        {
                            m_winGoogleControl.NotifyResponse(ResObj);
                        }
                    }
                    catch
                    {
                        // 특별히 할 거 없이 폐기.
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// An IP_CHECK_PRO unit is taken as the recorder itself, and any other unit uses its
        /// parent. A time zone is returned only when the recorder's runtime type is exactly
        /// Recorder; unknown units and subclasses give null.
        /// </summary>
        public TimeZoneInfo GetDeviceTzi(Guid nUID)
        {
            TimeZoneInfo tzi = null;

            BaseUnit unit = m_DataCenter.GetChannel(nUID);
            if (unit != null)
            {
                BaseUnit baseUnit = unit as BaseUnit;
                Recorder recorder = null;
                if (baseUnit.ChannelType == CHANNEL_TYPE.IP_CHECK_PRO)
                {
                    recorder = (Recorder)baseUnit;
                }
                else
                {
                    recorder = this.m_DataCenter.GetChannel(baseUnit.ParentUuid) as Recorder;
                }

                if (recorder != null)
                {
                    if (recorder.GetType() == typeof(Recorder))
                    {
                        tzi = recorder.m_TimeZone;
                    }
                }
            }
            return tzi;
        }

        /// <summary>
        /// Builds the device-local time of a log. With a time zone, m_nDeviceTime is read as UTC
        /// and converted into the device zone; without one, it is read in local kind. If the parent
        /// recorder is found and has a time zone, the converted time and its DST flag win; if it is
        /// not found, the log's m_tTime is used with DST 0.
        /// </summary>
        public SYSTEM_TIME GetTime(Log log)
        {
            TimeZoneInfo tzi = GetDeviceTzi(log.Uuid);

            DateTime currentTimeToDvr = new DateTime();
            SYSTEM_TIME left = new SYSTEM_TIME();

            if (tzi != null)
            {
                DateTime ConvertedTime = CommonLib.CommUtil.ConvertTimeTToDateTime((long)log.m_nDeviceTime, DateTimeKind.Utc);
                System.TimeZoneInfo timezoneinfo = tzi.GetTimeZoneInfo();
                currentTimeToDvr = System.TimeZoneInfo.ConvertTime(ConvertedTime, timezoneinfo);
            }
            else
            {
                DateTime dateTime = CommUtil.ConvertTimeTToDateTime((long)log.m_nDeviceTime, DateTimeKind.Local);
                left = new SYSTEM_TIME(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, 0);
            }

            // An empty placeholder that Search_DeviceInfo fills through ref.
            Recorder recorder = new Recorder(Guid.Empty, Guid.Empty, RECORDER_TYPE.NONE);
            if (Search_DeviceInfo(GetParentUid(log.Uuid), ref recorder))
            {
                if (recorder.m_TimeZone != null)
                {
                    left = new SYSTEM_TIME(currentTimeToDvr.Year, currentTimeToDvr.Month, currentTimeToDvr.Day, currentTimeToDvr.Hour, currentTimeToDvr.Minute, currentTimeToDvr.Second, 0);
                    // bDST is 1 or 0, from the recorder's own time zone applied to the converted
                    // time.
                    left.bDST = recorder.m_TimeZone.IsDaylightSavingTime(currentTimeToDvr) ? (byte)1 : (byte)0;
                }
            }
            else
            {
                left = new SYSTEM_TIME(log.m_tTime.Year, log.m_tTime.Month, log.m_tTime.Day, log.m_tTime.Hour, log.m_tTime.Minute, log.m_tTime.Second, 0);
                left.bDST = 0;
            }

            return left;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. It chooses the camera for a logged event, sets the
        /// current player timestamp, and then either requests authority or closes the current media
        /// first. The grant and close responses continue the chain.
        /// </summary>
        public void Res_InstantPlayBack(RequestObj ResObj)
        {
            if (this.InvokeRequired)
            {
                Dele_Request irp = this.Res_InstantPlayBack;
                this.Invoke(irp, new object[] { ResObj });
                return;
            }

            Guid parentUID = Guid.Empty;
            Guid camUID = Guid.Empty;
            Log tempLog = null;
            EventActionTable eventActionTable = null;
            // The types are matched exactly, and if an item type repeats, the last one wins.
            for (int i = 0; i < ResObj.m_lstData.Count; i++)
            {
                if (ResObj.m_lstData[i].GetType() == typeof(EventActionTable))
                {
                    eventActionTable = ResObj.m_lstData[i] as EventActionTable;
                }
                else if (ResObj.m_lstData[i].GetType() == typeof(Log))
                {
                    tempLog = ResObj.m_lstData[i] as Log;
                }
            }

            if (tempLog == null)
            {
                System.Diagnostics.Trace.WriteLine("[Res_InstantPlayBack]TempLog is Null");
                return;
            }

            // An event type with no entry in EvtTable ends here without changing m_bWait.
            EventInfo eventInfo = this.m_DataCenter.EvtTable.Get(tempLog.m_nType);

            if (eventInfo == null)
                return;

            // A GENETEC_RECORDER event without an action table has nothing to play: the wait is
            // cleared and current media is closed with release.
            if (eventInfo.m_nUnitType == CHANNEL_TYPE.GENETEC_RECORDER && eventActionTable == null)
            {
                lock (this.waitLocker)
                {
                    this.m_bWait = false;
                }

                MediaCloseByUser(true);

                return;
            }

            if (tempLog.m_nType == EventType.EPOSEVENT || tempLog.m_nType == EventType.IPCHECKEVENT ||
                EventViewerEventMap.IsIntrusionDetectType(tempLog.m_nType) || EventViewerEventMap.IsDoorType(tempLog.m_nType) ||
                EventViewerEventMap.IsAcsType(tempLog.m_nType) || EventViewerEventMap.IsEposType(tempLog.m_nType) ||
                EventViewerEventMap.IsIntercomEventType(tempLog.m_nType))
            {
                // For non-camera sources the linked camera and its parent are filled in through
                // ref.
                GetLinkedCameraInfo(ref camUID, ref parentUID, tempLog, eventActionTable, true);
                // When m_nParam is 5, the map icon moves to the event source and its linked
                // parent.
                if (ResObj.m_nParam == 5)
                {
                    MoveToGoogleMapIcon(tempLog.Uuid, parentUID);
                }
            }
            else if (EventViewerEventMap.IsCameraType(tempLog.m_nType) || eventInfo.m_nUnitType == CHANNEL_TYPE.GENETEC_RECORDER)
            {
                // The candidate list is the source camera first (skipped for GENETEC_RECORDER),
                // then action cameras with m_bInstantViewer 1 or 2 in table order. For example,
                // source C1 with actions C2 (1) and C3 (0) gives [C1, C2], and C1 is played.
                m_ListAlaramCam.Clear();
                if (eventInfo.m_nUnitType != CHANNEL_TYPE.GENETEC_RECORDER)
                {
                    if (ResObj.m_nParam == 5)
                    {
                        MoveToGoogleMapIcon(tempLog.Uuid, tempLog.Uuid);
                    }
                    this.m_ListAlaramCam.Add(tempLog.Uuid);
                }

                if (eventActionTable != null)
                {
                    for (int i = 0; i < eventActionTable.m_lstAction.Count; i++)
                    {
                        EventActionTable.CameraAction action = eventActionTable.m_lstAction[i] as EventActionTable.CameraAction;
                        if (action != null)
                        {
                            if (action.m_bInstantViewer == 1 || action.m_bInstantViewer == 2)
                            {
                                this.m_ListAlaramCam.Add(eventActionTable.m_lstAction[i].m_Uuid);
                            }
                        }
                    }
                }

                // An empty list leaves camUID as Guid.Empty, which leads to the camera-not-found
                // path below.
                if (this.m_ListAlaramCam.Count > 0)
                {
                    camUID = this.m_ListAlaramCam[0];
                    parentUID = GetParentUid(this.m_ListAlaramCam[0]);
                }
            }

            // 다음 Unit의 partentUID 읽어옴..
            Camera camera = GetCameraInfo(camUID);
            // When no camera is found, current media closes, releasing only if authority is held,
            // and the wait is cleared.
            if (camera == null)
            {
                System.Diagnostics.Trace.WriteLine("[Event] Camera Info Not Found");

                if (m_nAlreadyGetPid == Guid.Empty)
                {
                    MediaCloseByUser(false);
                }
                else // Multi서버 둘 중 하나 이상만 DUAL에 관련된 경우 발생.
                {
                    MediaCloseByUser(true);
                }

                lock (this.waitLocker)
                {
                    this.m_bWait = false;
                }
                return;
            }

            // Player info is set before authority is requested, because the grant and release
            // responses read the camera from m_CurrentPlayerInfo.uid.
            m_CurrentPlayerInfo.loguid = tempLog.m_nLogID;
            m_CurrentPlayerInfo.uid = camUID;
            // CVGVIDEOEAG events use the POS time conversion and also record EventOccurTime; all
            // other types use GetDeviceTime only.
            if (tempLog.m_nType == EventType.CVGVIDEOEAG)
            {
                // EventOccurTime(이벤트가 발생된 시간에 대한 Converting된 장치 시간)및 m_lstRowIndex의 정확한 Index를 구하기 위하여
                SYSTEM_TIME posTime = new SYSTEM_TIME();
                posTime = GetPosTime(tempLog);
                SYSTEM_TIME sTime = GetTime(tempLog); 
                 
                DateTime logDate = sTime.ToDateTime();

                m_CurrentPlayerInfo.timestamp = GetPosDeviceTime(tempLog.m_tTime, logDate, sTime, posTime);
                m_CurrentPlayerInfo.EventOccurTime = m_CurrentPlayerInfo.timestamp;
            }
            else
            {
                SYSTEM_TIME sTime = GetTime(tempLog);
                m_CurrentPlayerInfo.timestamp = GetDeviceTime(tempLog.m_tTime, sTime.ToDateTime(), sTime, false);
            }

            // There are three cases. With no unit held, a grant is requested. With the same unit,
            // media closes without release, and a capable camera goes straight to its calendar.
            // With a different unit, it is remembered and media closes with release, so the
            // release response requests the grant.
            if (m_nAlreadyGetPid == Guid.Empty) // 현재 PlayBack인 상태가 아님
            {
                Request_Authority(parentUID, true); //GetAuth
            }
            else // 현재 PlayBack인 상태
            {
                if (m_nAlreadyGetPid == parentUID) // 이미 PlayBack중인 Unit일 경우(UID가 비교됨)
                {
                    MediaCloseByUser(false);
                    // Authority on this unit is already held, so sequence mode is cleared and the
                    // calendar is requested without a new grant.
                    if (0x08 == (0x08 & (long)camera.Capability))
                    {
                        m_seqPlayBack.m_bIsSeqPlay = false;
                        Request_SearchCalendar(camera.Uuid);
                    }
                }
                else if (m_nAlreadyGetPid != parentUID) // 이미 PlayBack중인 Unit이 아닌 다른 유닛일 때
                {
                    m_nReqId = parentUID; // 다른 유닛주소 따로 저장해놓음
                    m_bNeedtoGetAuth = true; // 없어도 되는 변수이지만 명확성을 위하여..
                    MediaCloseByUser(true); // ReleaseAuth->GetAuth
                }
            }
        }

    }
}
