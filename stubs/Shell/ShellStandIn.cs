// Stand-in for the client shell's TILE manager and the VMS server behind it (not available): one manager that takes
// the event viewer's requests (RequestEx(.., TILE)), computes every answer from the data folder it loaded (SiteData)
// and delivers answers and pushed events, in order, from its own worker thread through the viewer's input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.IManager;

namespace StandIn
{
    public class ShellStandIn : IBaseMan
    {
        public readonly SiteData Data;
        public readonly User LoginUser;
        private readonly UserGroup m_LoginGroup;
        // what REQ_SHOW_VIEWER answers when the viewer asks to be hidden or closed: 0 allows it, 25 refuses a close
        public int CloseAnswer;

        private readonly object m_Lock = new object();
        private readonly List<RequestObj> m_lstReceived = new List<RequestObj>();
        private readonly List<string> m_lstShellLog = new List<string>();
        private readonly List<Log> m_lstLog;
        private readonly Dictionary<string, List<Log>> m_dicHistory = new Dictionary<string, List<Log>>();
        // the recorders whose playback authority this viewer holds: a grant while held is answered as already granted; it
        // is answered and logged only, an archive open does not depend on it
        private readonly HashSet<Guid> m_setAuthority = new HashSet<Guid>();
        // each camera's last recording begun before the run: the camera keeps recording it while the shell runs
        private readonly HashSet<Recording> m_setRecordingNow;
        private readonly BlockingCollection<Action> m_Outbox = new BlockingCollection<Action>();
        private IManInput m_Viewer;
        private Thread m_LiveThread;
        private volatile bool m_bRunning;
        private bool m_bLoggedIn;
        private bool m_bScreenLocked;
        private long m_nLastLogID;

        public ShellStandIn(string dataFolder)
        {
            Environment.SetEnvironmentVariable("EVENTVIEW_LANG_FILE", System.IO.Path.Combine(dataFolder, "Language.txt"));
            Data = new SiteData(dataFolder);
            string name = Environment.GetEnvironmentVariable("EVENTVIEW_USER");
            LoginUser = Data.Users.Find(u => u.Name == name) ?? Data.Users[0];
            m_LoginGroup = Data.GroupOfUser[LoginUser.Name];
            Data.FillDataCenter(m_LoginGroup);
            m_lstLog = Data.Logs.Select(l => l.Copy()).ToList();
            m_setRecordingNow = new HashSet<Recording>(Data.Recordings.Where(r => r.m_tStart <= DateTime.Now).GroupBy(r => r.m_CamUuid)
                .Select(g => g.OrderBy(r => r.m_tStart).Last()));
            m_nLastLogID = Data.Logs.Concat(Data.LiveLogs).Select(l => long.TryParse(l.m_nLogID, out long n) ? n : 0).DefaultIfEmpty(0).Max();
            foreach (Log l in m_lstLog)
            {
                var history = new List<Log>();
                if (l.m_nStatus == CONFIRM_STATUS.STATUS_CONFIRM)
                {
                    Log raised = l.Copy();
                    raised.m_nStatus = CONFIRM_STATUS.NEW;
                    raised.m_nKeyword = 0;
                    raised.m_strKeyword = raised.m_strDescription = "";
                    raised.m_tConfirmTime = default(DateTime);
                    history.Add(raised);
                }
                history.Add(l.Copy());
                m_dicHistory[l.m_nLogID] = history;
            }
            Input = new IManInput { m_nManType = MAN_TYPE.TILE, m_nDestManType = MAN_TYPE.EVT_VIEW_MAN, m_BaseMan = this };
            new Thread(() =>
            {
                foreach (Action deliver in m_Outbox.GetConsumingEnumerable())
                {
                    try { deliver(); }
                    catch (Exception ex) { Note("delivery failed: " + ex.Message); }
                }
            }) { IsBackground = true, Name = "StandIn shell" }.Start();
        }

        public IManInput Input { get; }

        public List<RequestObj> Received { get { lock (m_lstReceived) return new List<RequestObj>(m_lstReceived); } }

        public List<string> ShellLog { get { lock (m_lstShellLog) return new List<string>(m_lstShellLog); } }

        public int AcceptInput(IManInput input)
        {
            m_Viewer = input;
            return 0;
        }

        public int StartService()
        {
            m_bRunning = true;
            m_bLoggedIn = true;
            Push(LoginEvent());
            Send(new RequestObj(REQ_TYPE.RES_GET_INSTANT_PLAYBACK) { m_nSubCommand = SUB_REQ_TYPE.FIRST_DATA });
            m_LiveThread = new Thread(LiveLoop) { IsBackground = true, Name = "StandIn live events" };
            m_LiveThread.Start();
            return 0;
        }

        public int StopService()
        {
            m_bRunning = false;
            if (m_LiveThread != null && m_LiveThread != Thread.CurrentThread) m_LiveThread.Join();
            m_Outbox.CompleteAdding();
            return 0;
        }

        // the shell hides the viewer: the viewer tears itself down on this answer, at once when asked on its own thread
        public void HideViewer()
        {
            m_Viewer?.OnResponse(Answer(REQ_TYPE.RES_LOG_SEARCH_BROWSE, null, new ShowViewer { m_nManType = MAN_TYPE.EVT_VIEW_MAN, m_bShow = false }));
        }

        public int OnResponse(RequestObj ResObj) => 0;

        public int OnEvent(EventObj EvtObj) => 0;

        public int OnMedia(MediaObj MedObj) => 0;

        public int Request(ref RequestObj ReqObj)
        {
            RequestObj req = ReqObj;
            lock (m_lstReceived) m_lstReceived.Add(req);
            BaseObj data = req.m_lstData.Count > 0 ? req.m_lstData[0] : null;
            lock (m_Lock)
            {
                try { return Serve(req, data); }
                catch (Exception ex) { Note(req.m_nCommand + " not served: " + ex.Message); return 0; }
            }
        }

        private int Serve(RequestObj req, BaseObj data)
        {
            switch (req.m_nCommand)
            {
                case REQ_TYPE.REQ_PROC_LOG:
                case REQ_TYPE.REQ_GET_EVENT:
                    LogQuery found = Query((LogQuery)data, out RES_CODE code);
                    // the server takes its time to read the rows (0.2 ms a log): without it the backup's batch answers
                    // follow each other so closely that the viewer never takes input (Stop) during a backup
                    Post(() => Thread.Sleep(found.m_lstLog.Count / 5));
                    Send(Answer(REQ_TYPE.RES_LOG_QUERY, req, found), code);
                    break;
                case REQ_TYPE.LOG_CONTACT:
                    var q = (LogQuery)data;
                    if (q.m_bHistory)
                    {
                        var history = new LogQuery { m_bHistory = true, m_nLogUID = q.m_nLogUID };
                        if (m_dicHistory.TryGetValue(q.m_nLogUID ?? "", out List<Log> rows)) history.m_lstLog.AddRange(rows.Select(l => l.Copy()));
                        Note("history of " + q.m_nLogUID + ": " + history.m_lstLog.Count + " rows");
                        Send(Answer(REQ_TYPE.RES_LOG_QUERY, req, history));
                    }
                    else
                        Send(Answer(REQ_TYPE.RES_LOG_QUERY, req, Query(q, out RES_CODE code2)), code2);
                    break;
                case REQ_TYPE.ON_UPDATE_LOG:
                    Confirm((Log)data);
                    break;
                case REQ_TYPE.REQ_GET_SERVER_EVENT:
                    var asked = (Log)data;
                    Log log = Find(asked.m_nLogID) ?? asked;
                    var action = new EventActionTable { Uuid = log.Uuid };
                    if (Data.LinkedCameras.TryGetValue(log.Uuid, out List<Guid> cams))
                        action.m_lstAction.AddRange(cams.Select(c => Data.Unit(c) is Camera ? new EventActionTable.CameraAction { m_Uuid = c, m_bInstantViewer = 1 }
                            : new EventActionTable.EventAction { m_Uuid = c }));   // a linked relay: its output action
                    Send(Answer(REQ_TYPE.RES_GET_INSTANT_PLAYBACK, req, log.Copy(), action, SUB_REQ_TYPE.RES_SUB_GET_EVENT_ALARM));
                    Note("event action of " + log.m_nLogID + " param " + req.m_nParam + ": " + action.m_lstAction.Count + " linked cameras");
                    break;
                case REQ_TYPE.REQ_PERMISSION_MANAGE:
                case REQ_TYPE.SEARCH:
                    Authority(req, (SearchAuthority)data);
                    break;
                case REQ_TYPE.SEARCH_CALENDAR:
                    Send(Answer(REQ_TYPE.RES_SEARCHING_CALENDAR, req, Calendar((SearchTime)data, req.m_nNodeUuid)));
                    Note("calendar search " + Name(CameraOf((SearchTime)data, req.m_nNodeUuid)));
                    break;
                case REQ_TYPE.SEARCH_TIME_RECORD:
                    Send(Answer(REQ_TYPE.RES_SEARCHING_TIMERECORD, req, TimeRecord((SearchTime)data, req.m_nNodeUuid)));
                    Note("time record search " + Name(CameraOf((SearchTime)data, req.m_nNodeUuid)) + " track " + ((SearchTime)data).m_nTrackID);
                    break;
                case REQ_TYPE.REQ_SEARCH_OVERLAP_TRACK:
                    Send(Answer(REQ_TYPE.EVENT_CM_SEARCH_OVERLAP, req, OverlapTracks((SearchOverlapTrack)data)));
                    Note("overlap track search " + Name(data.Uuid));
                    break;
                case REQ_TYPE.REQ_MEDIA_OPEN:
                    var media = (MediaReq)data;
                    bool bPlay = CanPlay(media);
                    Send(MediaOpened(req, media), bPlay ? RES_CODE.NONE : RES_CODE.NOT_QUREYABLE);
                    Note((bPlay ? "" : "refused: ") + "media open " + Name(media.Uuid) + " at " + (media.m_lstTime.Count > 0 ? media.m_lstTime[0].m_tStart.ToString() : "-") + " on screen " + media.m_nScreenID + " (" + media.m_nStreamType + ")");
                    break;
                case REQ_TYPE.REQ_MEDIA_CLOSE:
                    Send(Answer(REQ_TYPE.RES_MEDIA_CLOSE, req, data));
                    Note("media close " + Name(data.Uuid));
                    break;
                case REQ_TYPE.REQ_SHOW_VIEWER:
                    var viewer = (ShowViewer)data;
                    Note("show viewer " + viewer.m_nManType + " " + viewer.m_bShow + (viewer.m_bShow ? "" : " -> " + CloseAnswer));
                    if (viewer.m_bShow) return 0;
                    if (CloseAnswer == 0) HideViewer();
                    return CloseAnswer;
                case REQ_TYPE.REQ_LOGIN:
                    m_bLoggedIn = true;
                    Note("login " + LoginUser.Name);
                    Push(LoginEvent());
                    AddUserLog("LOGIN");
                    break;
                case REQ_TYPE.REQ_LOGIN_OUT:
                    Note("logout " + LoginUser.Name);
                    AddUserLog("LOGOUT");
                    m_bLoggedIn = false;
                    Push(new EventObj { m_nCommand = EVENT_TYPE.ON_LOGOUT });
                    break;
                case REQ_TYPE.REQ_SCREEN_LOCK:
                    m_bScreenLocked = !m_bScreenLocked;
                    Note("screen " + (m_bScreenLocked ? "locked" : "unlocked"));
                    break;
                default:
                    // SHOW_INSTANT_*_VIEWER, GET_CAM_LINKED_LOG, REQ_MAP_VIEW_CTRL, ...: the shell acts, the viewer awaits nothing
                    Note(req.m_nCommand + " " + req.m_nSubCommand + " param " + req.m_nParam + (req.m_nNodeUuid == Guid.Empty ? "" : " " + Name(req.m_nNodeUuid)));
                    break;
            }
            return 0;
        }

        private EventObj LoginEvent()
        {
            var evt = new EventObj { m_nCommand = EVENT_TYPE.ON_BTN_EVENT };
            evt.m_lstData.Add(LoginUser);
            evt.m_lstData.Add(m_LoginGroup);
            return evt;
        }

        // the logs matching every condition of the query, newest first; the asked page, the total and the count per type
        private LogQuery Query(LogQuery q, out RES_CODE code)
        {
            var res = new LogQuery
            {
                m_tStart = q.m_tStart, m_tEnd = q.m_tEnd, m_nResStartIndex = q.m_nResStartIndex, m_nResCount = q.m_nResCount,
                m_bReport = q.m_bReport, m_strLogBackupFileName = q.m_strLogBackupFileName, m_strLogBackupFilePath = q.m_strLogBackupFilePath
            };
            code = (q.m_tEnd - q.m_tStart).TotalDays > Data.MaxSearchDays ? RES_CODE.NOT_QUREYABLE : RES_CODE.NONE;
            if (code != RES_CODE.NONE) return res;
            List<Log> match = m_lstLog.Where(l => Matches(q, l)).OrderByDescending(l => l.m_tTime).ToList();
            res.m_nTotalCount = (uint)match.Count;
            IEnumerable<Log> page = q.m_nResCount == 0 ? match : match.Skip((int)(q.m_nResStartIndex * q.m_nResCount)).Take((int)q.m_nResCount);
            res.m_lstLog.AddRange(page.Select(l => l.Copy()));
            Note("log query " + q.m_tStart + " - " + q.m_tEnd + ": " + match.Count + " match, page " + q.m_nResStartIndex + " x " + q.m_nResCount + " sends " + res.m_lstLog.Count);
            foreach (var type in match.GroupBy(l => (int)l.m_nType))
                res.m_lstResCount.Add(new LogQuery.LogResCount { m_nType = type.Key, m_nCount = (uint)type.Count(),
                    m_nNewCount = (uint)type.Count(l => l.m_nStatus == CONFIRM_STATUS.NEW) });
            return res;
        }

        private bool Matches(LogQuery q, Log l)
        {
            DateTime t = q.m_nTimeType == CONFIRM_TIME_TYPE.DEVICE_CONFIRM_TIME ? l.m_tLocalTime
                : q.m_nTimeType == CONFIRM_TIME_TYPE.UTC_CONFIRM_TIME ? l.m_tTime.ToUniversalTime() : l.m_tTime;
            if (t < q.m_tStart || t > q.m_tEnd) return false;
            if (q.m_lstEvtTypeInfo.Count > 0 && !q.m_lstEvtTypeInfo.Exists(i => i.m_nType == l.m_nType)) return false;
            // user and system events have no device: only their type selects them
            EventInfo info = Data.EventType(l.m_nType);
            bool bDeviceFree = info != null && (info.m_nUnitType == UNIT_TYPE.UNIT_USER || info.m_nUnitType == UNIT_TYPE.UNIT_SYSTEM);
            if (!bDeviceFree && q.m_lstDevUuid.Count + q.m_lstDevUuidforAllCh.Count > 0 && !q.m_lstDevUuid.Contains(l.Uuid)
                && !q.m_lstDevUuidforAllCh.Contains(l.Uuid) && !q.m_lstDevUuidforAllCh.Contains(l.m_DeviceUuid)) return false;
            if ((uint)q.m_nStatus != 0 && ((uint)q.m_nStatus & (uint)l.m_nStatus) == 0) return false;
            if (q.m_nKeyword != 0 && (q.m_nKeyword & l.m_nKeyword) == 0) return false;
            if (!string.IsNullOrEmpty(q.m_strKeyword) && l.m_strDescription.IndexOf(q.m_strKeyword, StringComparison.OrdinalIgnoreCase) < 0) return false;
            return string.IsNullOrEmpty(q.m_strUser) || string.Equals(q.m_strUser, l.m_strUser, StringComparison.OrdinalIgnoreCase);
        }

        // stores the confirmation (by the signed-in user, now) and tells every viewer, as the server does
        private void Confirm(Log asked)
        {
            Log log = Find(asked.m_nLogID);
            if (log == null)
            {
                Note("confirm of unknown log " + asked.m_nLogID);
                return;
            }
            log.m_nStatus = CONFIRM_STATUS.STATUS_CONFIRM;
            log.m_nKeyword = asked.m_nKeyword;
            log.m_strKeyword = asked.m_nKeyword.ToString();
            log.m_strDescription = (asked.m_strDescription ?? "").Replace("\r\n", "\\r\\n");
            log.m_strUser = LoginUser.Name;
            log.m_tConfirmTime = DateTime.Now;
            m_dicHistory[log.m_nLogID].Add(log.Copy());
            Note("confirm " + log.m_nLogID + " keyword " + log.m_strKeyword);
            Push(LogEvent(EVENT_TYPE.RES_SET_EVENT, SUB_EVENT_TYPE.RES_SUB_EVENT_BROWSE_REALTIME, log));
        }

        private void Authority(RequestObj req, SearchAuthority auth)
        {
            bool bGrant = req.m_nSubCommand == SUB_REQ_TYPE.SUB_PREQ_MEDIA_SEARCH_AUTHORITY || req.m_nSubCommand == SUB_REQ_TYPE.REQ_GRANT_AUTH;
            RES_CODE code = RES_CODE.NONE;
            if (!bGrant) m_setAuthority.Remove(auth.Uuid);
            else if (!(Data.Unit(auth.Uuid) is Recorder)) code = RES_CODE.NOT_QUREYABLE;
            else if (!m_setAuthority.Add(auth.Uuid)) code = RES_CODE.ALREADY_GRANTED_AUTHORITY;
            Note((bGrant ? "grant " : "release ") + "authority " + Name(auth.Uuid) + " " + code);
            Send(Answer(REQ_TYPE.RES_AUTHORITY, req, auth, null, bGrant ? SUB_REQ_TYPE.RSP_GRANT_AUTH : SUB_REQ_TYPE.RSP_RELEASE_AUTH), code);
        }

        private List<Recording> Recordings => Data.Recordings.Select(r => m_setRecordingNow.Contains(r) && r.m_tEnd < DateTime.Now
            ? new Recording { m_CamUuid = r.m_CamUuid, m_tStart = r.m_tStart, m_tEnd = DateTime.Now, m_nTrackID = r.m_nTrackID } : r).ToList();

        private static Guid CameraOf(SearchTime st, Guid node) => st.m_lstCamUuid.Count > 0 ? st.m_lstCamUuid[0] : node;

        private SearchTime Calendar(SearchTime st, Guid node)
        {
            var res = new SearchTime { Uuid = st.Uuid, m_tStart = st.m_tStart, m_tEnd = st.m_tEnd, m_nStreamType = st.m_nStreamType };
            res.m_lstCamUuid.Add(CameraOf(st, node));
            DateTime start = st.m_tStart.ToDateTime(), end = st.m_tEnd.ToDateTime();
            foreach (Recording rec in Recordings.Where(r => r.m_CamUuid == res.m_lstCamUuid[0] && r.m_tEnd >= start && r.m_tStart <= end))
                for (DateTime d = Max(rec.m_tStart, start).Date; d <= Min(rec.m_tEnd, end); d = d.AddDays(1))
                    if (d.Year == start.Year && d.Month == start.Month) res.m_aCalendar[d.Day - 1] = 1;
            return res;
        }

        // the recorded segments of the camera in the range (of one track, or of every track for -1), cut to the range
        private SearchTime TimeRecord(SearchTime st, Guid node)
        {
            var res = new SearchTime { Uuid = st.Uuid, m_tStart = st.m_tStart, m_tEnd = st.m_tEnd, m_nTrackID = st.m_nTrackID,
                m_nStreamType = st.m_nStreamType, m_nRecType = st.m_nRecType, m_nIVEvtType = st.m_nIVEvtType };
            res.m_lstCamUuid.Add(CameraOf(st, node));
            DateTime start = st.m_tStart.ToDateTime(), end = st.m_tEnd.ToDateTime();
            foreach (Recording rec in Recordings.Where(r => r.m_CamUuid == res.m_lstCamUuid[0] && r.m_tEnd >= start && r.m_tStart <= end
                && (st.m_nTrackID == -1 || r.m_nTrackID == st.m_nTrackID)).OrderBy(r => r.m_tStart))
                res.m_lstRecData.Add(new SearchTime.Record { m_tStart = new SYSTEM_TIME(Max(rec.m_tStart, start)),
                    m_tEnd = new SYSTEM_TIME(Min(rec.m_tEnd, end)), m_nTrackID = rec.m_nTrackID });
            return res;
        }

        // the tracks recorded on the recorder's cameras in the range (more than one after its clock was set back)
        private SearchOverlapTrack OverlapTracks(SearchOverlapTrack find)
        {
            var res = new SearchOverlapTrack { Uuid = find.Uuid, m_tStart = find.m_tStart, m_tEnd = find.m_tEnd };
            DateTime start = find.m_tStart.ToDateTime(), end = find.m_tEnd.ToDateTime();
            res.m_lstTrackID.AddRange(Recordings.Where(r => Data.DeviceOf(r.m_CamUuid) == find.Uuid && r.m_tEnd >= start && r.m_tStart <= end)
                .Select(r => r.m_nTrackID).Distinct().OrderBy(n => n));
            return res;
        }

        // the open answer: the media, what the tile gets from the server (the recorder's play speed capability) and the
        // camera's recordings so far (of the asked track); day playback's browser stream, asked with no time, opens at the first
        // recording of the camera's last recorded day
        private RequestObj MediaOpened(RequestObj req, MediaReq media)
        {
            List<Recording> recs = Recordings.Where(r => r.m_CamUuid == media.Uuid && r.m_tStart <= DateTime.Now && (media.m_nTrackID <= 0 || r.m_nTrackID == media.m_nTrackID))
                .OrderBy(r => r.m_tStart).ToList();
            if (media.m_nStreamType == STREAM_TYPE.STREAM_TYPE_PLAYBACK_BROWSER && media.m_lstTime.Count == 0 && recs.Count > 0)
            {
                DateTime day = recs.Max(r => r.m_tEnd).Date;
                media.m_lstTime.Add(new MediaReq.TimeInfo { m_tStart = new SYSTEM_TIME(Max(recs.Where(r => r.m_tEnd >= day).Min(r => r.m_tStart), day)) });
            }
            Data.SpeedCaps.TryGetValue(Data.DeviceOf(media.Uuid), out int cap);
            var recorded = new SearchTime { Uuid = media.Uuid, m_nTrackID = media.m_nTrackID };
            recorded.m_lstRecData.AddRange(recs.Select(r => new SearchTime.Record { m_tStart = new SYSTEM_TIME(r.m_tStart), m_tEnd = new SYSTEM_TIME(Min(r.m_tEnd, DateTime.Now)), m_nTrackID = r.m_nTrackID }));
            RequestObj res = Answer(REQ_TYPE.RES_MEDIA_OPEN, req, media, new TileStatus { m_nPlaySpeedCapV2 = cap });
            res.m_lstData.Add(recorded);
            return res;
        }

        // archive media opens when the camera recorded at the asked time (and track)
        private bool CanPlay(MediaReq media)
        {
            if (!(Data.Unit(media.Uuid) is Camera)) return false;
            if (media.m_nStreamType == STREAM_TYPE.STREAM_TYPE_LIVE) return true;
            DateTime t = media.m_lstTime.Count > 0 ? media.m_lstTime[0].m_tStart.ToDateTime() : DateTime.Now;
            return Recordings.Exists(r => r.m_CamUuid == media.Uuid && r.m_tStart <= t && t <= r.m_tEnd
                && (media.m_nTrackID <= 0 || r.m_nTrackID == media.m_nTrackID));
        }

        // the live rows of the data, one a second, as new events of now
        private void LiveLoop()
        {
            foreach (Log row in Data.LiveLogs)
            {
                for (int i = 0; i < 10; i++)
                {
                    Thread.Sleep(100);
                    if (!m_bRunning) return;
                }
                lock (m_Lock) AddLive(row.Copy());
            }
        }

        private void AddUserLog(string code)
        {
            if (Data.TypeCodes.TryGetValue(code, out LOG_TYPE type))
                AddLive(new Log { m_nType = type, Uuid = Data.ManagerUuid, m_DeviceUuid = Data.ManagerUuid, m_nStatus = CONFIRM_STATUS.CONFIRM_STATUS_LOG,
                    m_strUser = LoginUser.Name });
        }

        private void AddLive(Log log)
        {
            log.m_tTime = log.m_tLocalTime = DateTime.Now;
            log.m_nDeviceTime = SiteData.TimeT(log.m_tTime);
            if (log.m_nLogID == "") log.m_nLogID = (++m_nLastLogID).ToString();
            m_lstLog.Add(log);
            m_dicHistory[log.m_nLogID] = new List<Log> { log.Copy() };
            Note("event " + log.m_nLogID + " " + Data.EventType(log.m_nType)?.m_strName + " at " + Name(log.Uuid) + (m_bLoggedIn ? "" : " (signed out: not sent)"));
            if (m_bLoggedIn) Push(LogEvent(EVENT_TYPE.ON_MESSAGE, SUB_EVENT_TYPE.NONE, log));
        }

        private EventObj LogEvent(EVENT_TYPE command, SUB_EVENT_TYPE sub, Log log)
        {
            var evt = new EventObj { m_nCommand = command, m_nSubCommand = sub, m_Uuid = log.Uuid, m_ParentUuid = Data.DeviceOf(log.Uuid) };
            evt.m_lstData.Add(log.Copy());
            return evt;
        }

        private Log Find(string logId) => m_lstLog.Find(l => l.m_nLogID == logId);

        private string Name(Guid uuid) => Data.Unit(uuid)?.Name ?? uuid.ToString();

        private static DateTime Max(DateTime a, DateTime b) => a > b ? a : b;

        private static DateTime Min(DateTime a, DateTime b) => a < b ? a : b;

        private static RequestObj Answer(REQ_TYPE command, RequestObj req, BaseObj data, BaseObj more = null, SUB_REQ_TYPE sub = SUB_REQ_TYPE.NONE)
        {
            var res = new RequestObj(command) { m_nSubCommand = sub };
            if (req != null)
            {
                res.m_nParam = req.m_nParam;
                res.m_nNodeUuid = req.m_nNodeUuid;
                res.m_nScreenID = req.m_nScreenID;
                res.m_lstRequestor.AddRange(req.m_lstRequestor);
            }
            res.m_lstData.Add(data);
            if (more != null) res.m_lstData.Add(more);
            return res;
        }

        private void Send(RequestObj res, RES_CODE code = RES_CODE.NONE)
        {
            res.m_nResCode = code;
            Post(() => m_Viewer?.OnResponse(res));
        }

        private void Push(EventObj evt) => Post(() => m_Viewer?.OnEvent(evt));

        private void Post(Action deliver)
        {
            try { m_Outbox.Add(deliver); }
            catch (InvalidOperationException) { Note("stopped: an answer is dropped"); }
        }

        private void Note(string line)
        {
            lock (m_lstShellLog) m_lstShellLog.Add(line);
            Console.WriteLine("[shell] " + line);
        }
    }
}
