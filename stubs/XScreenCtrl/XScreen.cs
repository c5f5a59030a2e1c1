// Stand-in for the maker's XScreenCtrl player library (not available; the real one is a video renderer): a plain
// control whose tile shows, as text, the camera, the play time and how it plays. Open/close requests go to the form
// holding the screen (its IBaseMan.Request); the answers come back through OnResponse, the open answer with what the
// server tells the tile: the recorder's play speed capability and the camera's recordings. The tile's controls (plain
// buttons under it, usable while media is open) ask the form for each playback control (DeleTilePlayBackCtrl), as
// does a double-click on the tile (pause/resume); a right-click raises OnNotifyMenuFunction. Media control acts on the
// player's own state. Written from how src uses it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using CommonLib.IManager;
using XTile;

namespace XScreenCtrl
{
    public delegate void NotifyPlaybackTime(object sender, PlaybackEventArgs args);

    public delegate void NotifySelectedTile(object sender, TileEventArgs args);

    public delegate void NotifyMenuFunction(object sender, EventArgs args);

    public class PlaybackEventArgs : EventArgs
    {
        public SYSTEM_TIME m_tRecTime;
    }

    public class TileEventArgs : EventArgs
    {
        public TileStatus Status;
    }

    public class XScreen : Control
    {
        public delegate void ReqTilePlaybackCtrl(Tile tile, PLAYBACK_CONTROL nCtrl);

        public event NotifyPlaybackTime OnNotifyPlaybackTime;
        public event NotifySelectedTile OnNotifySelectedTileStatus;
        public event NotifyMenuFunction OnNotifyMenuFunction;
        public ReqTilePlaybackCtrl DeleTilePlayBackCtrl;

        public uint nScreenID;
        // set by the form as it closes: its streams are still closed at the server
        public bool bParentFormClosing;

        private readonly Tile m_Tile = new Tile();
        private readonly FlowLayoutPanel m_CtrlBar = new FlowLayoutPanel();
        private readonly Timer m_PlayTimer = new Timer();
        private MediaReq m_OpenReq;
        private List<SearchTime.Record> m_lstRecord = new List<SearchTime.Record>();
        private DateTime m_tPlayTime;
        // negative: backward; slow play runs at 1/speed of normal
        private int m_nSpeed = 1;
        private bool m_bSlow;
        private bool m_bLive;
        // why the play time stands still (paused, stopped, at an end of the recording); null while it plays
        private string m_strHeld;
        private bool m_bPlaybackActive;
        private DATE_FORMAT_TYPE m_nDateFormat;
        private TIME_FORMAT_TYPE m_nTimeFormat;

        public XScreen()
        {
            BackColor = Color.Black;
            m_Tile.Dock = DockStyle.Fill;
            m_Tile.Click += (s, e) => OnNotifySelectedTileStatus?.Invoke(this, new TileEventArgs { Status = m_Tile.Status });
            m_Tile.DoubleClick += (s, e) => { if (m_Tile.bMediaOpen) DeleTilePlayBackCtrl?.Invoke(m_Tile, m_strHeld != null ? PLAYBACK_CONTROL.RESUME : PLAYBACK_CONTROL.PAUSE); };
            m_Tile.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) OnNotifyMenuFunction?.Invoke(this, EventArgs.Empty); };
            Controls.Add(m_Tile);
            m_CtrlBar.Dock = DockStyle.Bottom;
            m_CtrlBar.AutoSize = true;
            m_CtrlBar.BackColor = Color.DimGray;
            m_CtrlBar.Enabled = false;
            string[] texts = { "Day", "Play", "First", "<<", "Slow<", "Pause", "Resume", "Slow>", ">>", "Last", "Live" };
            PLAYBACK_CONTROL[] controls = { PLAYBACK_CONTROL.DAY_PLAYBACK, PLAYBACK_CONTROL.PLAY, PLAYBACK_CONTROL.FIRST, PLAYBACK_CONTROL.BACKWARD,
                PLAYBACK_CONTROL.SLOW_BACKWARD, PLAYBACK_CONTROL.PAUSE, PLAYBACK_CONTROL.RESUME, PLAYBACK_CONTROL.SLOW_FORWARD, PLAYBACK_CONTROL.FORWARD,
                PLAYBACK_CONTROL.LAST, PLAYBACK_CONTROL.LIVE };
            for (int i = 0; i < texts.Length; i++)
            {
                PLAYBACK_CONTROL nCtrl = controls[i];
                Button button = new Button { Text = texts[i], AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(1), BackColor = SystemColors.Control };
                button.Click += (s, e) => DeleTilePlayBackCtrl?.Invoke(m_Tile, nCtrl);
                m_CtrlBar.Controls.Add(button);
            }
            Controls.Add(m_CtrlBar);
            m_PlayTimer.Interval = 250;
            m_PlayTimer.Tick += PlayTimer_Tick;
        }

        public void SetParam(int nDisplayOSD, DATE_FORMAT_TYPE nDateFormat, TIME_FORMAT_TYPE nTimeFormat, bool bViewCamName2, bool bKeepAspectRatio,
            int nEventSingleMode, int nUseLowVideoUID, int nFullDecChannel, int nDeblockingChannel, int nReserved, bool bReserved)
        {
            m_nDateFormat = nDateFormat;
            m_nTimeFormat = nTimeFormat;
            ShowTile();
        }

        public TileStatus GetSelectedTileStatus()
        {
            return m_Tile.Status;
        }

        public int MediaOpen_FromSelectedTile(ref List<MediaReq> lstMediaReq)
        {
            return SendMediaRequest(REQ_TYPE.REQ_MEDIA_OPEN, lstMediaReq.Count > 0 ? lstMediaReq[0] : null);
        }

        public int MediaOpen_FromEmptyTile(ref List<MediaReq> lstMediaReq, bool bSelectTile, bool bFullScreen)
        {
            return MediaOpen_FromSelectedTile(ref lstMediaReq);
        }

        public void MediaClose_AllTiles(bool bWait)
        {
            if (!m_Tile.bMediaOpen)
                return;
            MediaReq req = m_OpenReq;
            CloseTile();
            SendMediaRequest(REQ_TYPE.REQ_MEDIA_CLOSE, req);
        }

        public void MediaControl_SelectedTile(MEDIA_CONTROL nControl, int nSpeed, SYSTEM_TIME tTime, int nTrackID = 0)
        {
            if (!m_Tile.bMediaOpen)
                return;
            m_bLive = nControl == MEDIA_CONTROL.MOVE2LIVE;
            if (m_bLive)
                m_tPlayTime = DateTime.Now;
            else if (nControl == MEDIA_CONTROL.LAST)
                m_tPlayTime = RecordingEdge(nSpeed < 0);
            else if (tTime.wYear > 1970)
                m_tPlayTime = tTime.ToDateTime();
            m_strHeld = nControl == MEDIA_CONTROL.PAUSE ? "Paused" : nControl == MEDIA_CONTROL.REQ_MEDIA_STOP ? "Stopped"
                : nControl == MEDIA_CONTROL.LAST ? (nSpeed < 0 ? "Start of recording" : "End of recording") : null;
            if (m_strHeld == null)
            {
                // speed 0 asks for normal play
                m_nSpeed = nSpeed != 0 ? nSpeed : 1;
                m_bSlow = nControl == MEDIA_CONTROL.SLOW_PLAY;
            }
            UpdateTimer();
            if (nControl == MEDIA_CONTROL.LAST)
                Notify();
            else
                ShowTile();
        }

        public void SetSelecteTilePlaybackActivate(bool bActivate)
        {
            m_bPlaybackActive = bActivate;
            UpdateTimer();
        }

        public void SetDigitalZoom_SelectedTile(bool bZoomOn, bool bReserved, ref float fZoomRatio)
        {
            if (!bZoomOn || fZoomRatio < 1f)
                fZoomRatio = 1f;
            m_Tile.Status.m_fDzRatio = fZoomRatio;
            ShowTile();
        }

        public void OnResponse(RequestObj ResObj)
        {
            MediaReq req = ResObj.m_lstData.Count > 0 ? ResObj.m_lstData[0] as MediaReq : null;
            if (req == null || req.m_nScreenID != nScreenID)
                return;
            if (ResObj.m_nCommand == REQ_TYPE.RES_MEDIA_OPEN)
            {
                if (ResObj.m_nResCode != RES_CODE.NONE)
                {
                    CloseTile();
                    m_Tile.Status.m_bNoData = true;
                    m_Tile.Text = "No recording: " + CameraName(req.Uuid);
                    return;
                }
                m_OpenReq = req;
                m_Tile.Status.m_bMediaOpen = true;
                m_Tile.Status.m_bNoData = false;
                m_Tile.Status.m_CamUuid = req.Uuid;
                m_Tile.Status.m_DeviceUuid = req.ParentUuid;
                m_Tile.Status.m_nPlaySpeedCapV2 = ResObj.m_lstData.OfType<TileStatus>().Select(s => s.m_nPlaySpeedCapV2).FirstOrDefault();
                m_lstRecord = ResObj.m_lstData.OfType<SearchTime>().SelectMany(s => s.m_lstRecData).ToList();
                m_tPlayTime = req.m_lstTime.Count > 0 && req.m_lstTime[0].m_tStart.wYear > 1970 ? req.m_lstTime[0].m_tStart.ToDateTime() : DateTime.Now;
                m_nSpeed = 1;
                m_bSlow = m_bLive = false;
                m_strHeld = null;
                m_bPlaybackActive = true;
                m_CtrlBar.Enabled = true;
                UpdateTimer();
                ShowTile();
            }
            else if (ResObj.m_nCommand == REQ_TYPE.RES_MEDIA_CLOSE && ReferenceEquals(req, m_OpenReq))
                CloseTile();
        }

        public void OnEvent(EventObj EvtObj)
        {
            if (EvtObj.m_nCommand == EVENT_TYPE.ON_Update_DB_Command && EvtObj.m_nSubCommand == SUB_EVENT_TYPE.ON_ALL_LIVEMEDIA_CLOSE)
                CloseTile();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_PlayTimer.Dispose();
            base.Dispose(disposing);
        }

        private int SendMediaRequest(REQ_TYPE nCommand, MediaReq req)
        {
            IBaseMan man = FindForm() as IBaseMan;
            if (req == null || man == null)
                return -1;
            RequestObj ReqObj = new RequestObj();
            ReqObj.m_nCommand = nCommand;
            ReqObj.m_nScreenID = req.m_nScreenID;
            ReqObj.m_lstData.Add(req);
            if (nCommand == REQ_TYPE.REQ_MEDIA_OPEN)
                m_Tile.Text = "Opening " + CameraName(req.Uuid) + " ...";
            return man.Request(ref ReqObj);
        }

        private void CloseTile()
        {
            m_OpenReq = null;
            m_Tile.Status = new TileStatus();
            m_PlayTimer.Stop();
            m_CtrlBar.Enabled = false;
            m_Tile.Text = "";
        }

        private void UpdateTimer()
        {
            if (m_Tile.bMediaOpen && m_bPlaybackActive && m_strHeld == null)
                m_PlayTimer.Start();
            else
                m_PlayTimer.Stop();
        }

        private void PlayTimer_Tick(object sender, EventArgs e)
        {
            m_tPlayTime = m_bLive ? DateTime.Now : m_tPlayTime.AddMilliseconds(m_PlayTimer.Interval * (m_bSlow ? 1.0 / m_nSpeed : m_nSpeed));
            Notify();
        }

        // the frame at the play time is shown
        private void Notify()
        {
            ShowTile();
            OnNotifyPlaybackTime?.Invoke(this, new PlaybackEventArgs { m_tRecTime = new SYSTEM_TIME(m_tPlayTime) });
        }

        // the first (or last) recorded time of the day it plays
        private DateTime RecordingEdge(bool bFirst)
        {
            DateTime day = m_tPlayTime.Date, next = day.AddDays(1);
            List<SearchTime.Record> onDay = m_lstRecord.FindAll(r => r.m_tEnd.ToDateTime() >= day && r.m_tStart.ToDateTime() < next);
            if (onDay.Count == 0)
                return m_tPlayTime;
            return bFirst ? new[] { onDay.Min(r => r.m_tStart.ToDateTime()), day }.Max() : new[] { onDay.Max(r => r.m_tEnd.ToDateTime()), next.AddSeconds(-1) }.Min();
        }

        private void ShowTile()
        {
            if (!m_Tile.bMediaOpen)
                return;
            string state = m_strHeld ?? (m_bLive ? "Live" : m_bSlow ? string.Format("Slow x{0}1/{1}", m_nSpeed < 0 ? "-" : "", Math.Abs(m_nSpeed)) : string.Format("x{0}", m_nSpeed));
            m_Tile.Text = string.Format("{0}\n{1}\n{2}  zoom {3:0.0}", CameraName(m_OpenReq.Uuid), SystemControl.ConvertDateTimeFormat(m_tPlayTime, m_nDateFormat, m_nTimeFormat), state, m_Tile.Status.m_fDzRatio);
        }

        private static string CameraName(Guid uuid)
        {
            BaseUnit unit = DataCenter.GetInstance().GetChannel(uuid);
            return unit != null ? unit.Name : uuid.ToString();
        }
    }
}

namespace XTile
{
    public class Tile : Label
    {
        public TileStatus Status = new TileStatus();

        public Tile()
        {
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public bool bMediaOpen
        {
            get { return Status.m_bMediaOpen; }
        }
    }
}
