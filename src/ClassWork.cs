/*
 * Holds event-view filter state and one guarded copy of a selected log tag, and runs sequential
 * playback over event rows chosen in a grid. SeqPlayBack.SetListInfo turns the selected rows into
 * an ordered queue of SeqPlayBackInfo items. For sensor-style events it first asks for a linked
 * camera through a caller-supplied request delegate, and at the end it calls the start callback.
 * Playback then steps through the queue with GetNextPlayItem or GetPreviousPlayItem, which move
 * the shared cursor m_nIndex and refresh the current row, time and UID fields. A ten-second timer,
 * started and stopped by the caller, marks a failed media open and calls the timer callback if it
 * runs out. InitProgressValues resets the cursor and flags, and SetListInfo calls it before
 * refilling the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonLib.Control;
using CommonLib.Channels;

namespace DllEventViewMan
{
    /// <summary>
    /// Callers read and write the filter selections directly as public lists and indices. The
    /// selected log tag is private, guarded by _lock, and only copies pass in and out, so outside
    /// edits to a passed or returned tag never reach the stored one.
    /// </summary>
    public class EventShowInfo
    {
        /// <summary>
        /// Serialises access to m_tagObj across InitAll, IsNull, InsertTagObj, GetTag and InitTag.
        /// </summary>
        private object _lock = new object();
        /// <summary>
        /// Null means no tag is held; IsNull reports this and GetTag returns null for it.
        /// </summary>
        private EventLogTagObj m_tagObj = null;
        public List<LOG_TYPE> m_listCheckStatus = new List<LOG_TYPE>();
        public List<string> m_listCheckedUID = new List<string>();
        public List<string> m_listCheckedSensorUID = new List<string>();
        public List<string> m_listCheckedAlarmUID = new List<string>();
        public List<string> m_listCheckedEposUID = new List<string>();
        public string m_strUserLogSearch = "";
        public string m_strDescription;
        public int m_nComboIndex;
        public int m_nNormalIndex;
        public int m_nConfirmIndex;
		public int m_nPresetIndex;

		/// <summary>
		/// Clears the stored tag, the description and the combo index; the checked-type and UID
		/// lists and the other indices keep their values.
		/// </summary>
		public void InitAll()
        {
            lock(_lock)
            {
                m_tagObj = null;
                m_strDescription = null;
                m_nComboIndex = 0;
            }
        }

        /// <summary>
        /// Membership test on the checked log types; with an empty list every type counts as
        /// unchecked.
        /// </summary>
        public bool IsCheckedEvent(LOG_TYPE nType)
        {
            if (this.m_listCheckStatus.Contains(nType))
            {
                return true;
            }
            return false;
        }

        public bool IsNull()
        {
            bool bRet = false;

            lock (_lock)
            {
                if (null == m_tagObj)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Stores a copy, so later edits by the caller to evtLogTagObj leave the held tag
        /// unchanged; a null argument throws on the Copy call.
        /// </summary>
        public void InsertTagObj(EventLogTagObj evtLogTagObj)
        {
            lock (_lock)
            {
                m_tagObj = evtLogTagObj.Copy();
            }
        }

        /// <summary>
        /// Copies inside the lock, so the caller owns its object even if another thread replaces or
        /// clears the tag right after; returns null when nothing is stored.
        /// </summary>
        public EventLogTagObj GetTag()
        {
            EventLogTagObj evtLogTagObj;
            lock (_lock)
            {
                if (null == m_tagObj)
                {
                    evtLogTagObj = null;
                    return evtLogTagObj;
                }
                evtLogTagObj = m_tagObj.Copy();
            }
            return evtLogTagObj;
        }

        public void InitTag()
        {
            lock (_lock)
            {
                m_tagObj = null;
            }
        }
    }
    public class SeqPlayBack
    {
        /// <summary>
        /// Playback queue in the order SetListInfo built it; m_nIndex points into it.
        /// </summary>
        private List<SeqPlayBackInfo> m_QueuePlayItmes = new List<SeqPlayBackInfo>();

        /// <summary>
        /// Row numbers of the queued items, refilled by SetListInfo in queue order.
        /// </summary>
        public List<int> m_lstSelectedRowIndex = new List<int>();

        public bool m_bReverse = false;
        /// <summary>
        /// Cursor into m_QueuePlayItmes: -1 before the first item, otherwise the index of the item
        /// last returned by GetNextPlayItem or GetPreviousPlayItem.
        /// </summary>
        private int m_nIndex = -1;
        public bool m_bIsSeqPlay = false;
        public bool m_bIsStopSeqPlayCmd = false;
        public bool m_bIsFinishReversePlay = false;
        public bool m_bIsFinishNormalPaly = false;
        public bool m_bIsFailMediaOpen = false; // media find fail 인 경우 progress timer 에서 FastForward, FastBackward 동작 막기 위해서(MONO-2792)
        public int m_nPreEventTime = 30;
        public int m_nPostEventTime = 30;
        public bool m_bGISLeft = false;

        public bool m_bIsFirstFrame = true;
        public SYSTEM_TIME m_mediaPlayTime = new SYSTEM_TIME(1987, 1, 1, 0, 0, 0, 0);
        public SYSTEM_TIME m_EndTime = new SYSTEM_TIME(1987, 1, 1, 0, 0, 0, 0);
        public SYSTEM_TIME m_StartTime = new SYSTEM_TIME(1987, 1, 1, 0, 0, 0, 0);
        public SYSTEM_TIME m_pivotTime = new SYSTEM_TIME(1987, 1, 1, 0, 0, 0, 0);
        public List<int> m_lstRowIndex = new List<int>();
        public List<SYSTEM_TIME> m_lstDateTime = new List<SYSTEM_TIME>();

        private object _lockObj = new object();

        /// <summary>
        /// Media-open watchdog; with no SynchronizingObject set, its Elapsed handler and the
        /// callback it invokes run on a thread-pool thread.
        /// </summary>
        private System.Timers.Timer m_timer = new System.Timers.Timer();

        public List<LinkedCameraMatching> m_lstLinkedCam = new List<LinkedCameraMatching>();

        /// <summary>
        /// Requests an event's linked camera; SetListInfo then polls m_bGetEventAction and reads
        /// m_nLinkedCamUID for the answer.
        /// </summary>
        private Dele_ReqEventAction D_ReqEventAction;

        private Dele_TimerCallback callback;

        private Dele_TimerCallback StartCallback;

        /// <summary>
        /// Reply flag for D_ReqEventAction: SetListInfo clears it before each request and waits for
        /// it to become true.
        /// </summary>
        public bool m_bGetEventAction = false;

        /// <summary>
        /// Camera named by the latest reply; Guid.Empty means none.
        /// </summary>
        public Guid m_nLinkedCamUID = Guid.Empty;

        /// <summary>
        /// UID of the item under the cursor, set by both step methods through SeqPlayBackInfo.UID.
        /// </summary>
        public Guid m_nCurrentUID = Guid.Empty;

        public int m_nSeqPlaySpeed = 1;

        public delegate void Dele_ReqEventAction(EventLogTagObj obj, int nParm);
        public delegate void Dele_TimerCallback();

        /// <summary>
        /// True after SetListInfo queued at least one item; false when the queue came out empty or
        /// after InitProgressValues.
        /// </summary>
        public bool m_bGetReleaseAuthority = false;

        /// <summary>
        ///  Ensures that media files are loaded sequentially.
        /// </summary>
        /// <param name="nRowIndex">The row index.</param>
        /// <returns>True or False.</returns>
        public bool GetPlayItemByRowIndex(int nRowIndex)
        {
            bool bFind = false;
            for (int i = 0; i < this.m_QueuePlayItmes.Count; i++)
            {
                if (this.m_QueuePlayItmes[i].m_nRowIndex == nRowIndex)
                {
                    bFind = true;
                    m_nIndex = i;
                    break;
                }
            }

            if (bFind)
            {
                // Parks the cursor one before the match so that the next GetNextPlayItem lands on
                // it. With queued rows [7, 5, 3] and nRowIndex 5, i is 1 and m_nIndex becomes 0;
                // GetNextPlayItem then moves to 1 and returns row 5. If no row matches, m_nIndex
                // keeps its value.
                this.m_nIndex--;
            }

            return bFind;
        }

        /// <summary>
        /// Wires the ten-second watchdog and stores the three delegates. timerCallback runs when
        /// the watchdog runs out, reqEventAction asks for a linked camera, and startCallback runs
        /// at the end of every SetListInfo call.
        /// </summary>
        public SeqPlayBack(Dele_TimerCallback timerCallback, Dele_ReqEventAction reqEventAction, Dele_TimerCallback startCallback)
        {
            this.m_timer.Elapsed += new System.Timers.ElapsedEventHandler(m_timer_Elapsed);
            m_timer.Interval = 10 * 1000;

            this.callback = timerCallback;

            this.D_ReqEventAction = reqEventAction;

            this.StartCallback = startCallback;
        }

        private SeqPlayBack()
        {
        }

        /// <summary>
        /// Release SeqPlayback resources.
        /// </summary>
        public void Release()
        {
            if (this.m_timer != null)
            {
                this.m_timer.Close();
                this.m_timer.Dispose();
                this.m_timer = null;
            }

            this.m_lstDateTime.Clear();
            this.m_lstRowIndex.Clear();
            this.m_lstSelectedRowIndex.Clear();
            this.m_lstLinkedCam.Clear();
            this.m_QueuePlayItmes.Clear();
        }

        private void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes each Start fire at most once, even though the timer repeats by
            // default.
            this.m_timer.Stop();

            m_bIsFailMediaOpen = true;

            if (this.callback != null)
            {
                this.callback();
            }
        }

        /// <summary>
        /// Resets the countdown to a full ten seconds each time it is started.
        /// </summary>
        public void StartMediaCheckTimer()
        {
            this.m_timer.Interval = 10 * 1000;
            this.m_timer.Start();
        }

        public void StopMediaCheckTimer()
        {
            this.m_timer.Stop();
        }

        /// <summary>
        /// Rows whose Tag is not an EventLogTagObj, or whose first cell does not parse as an int,
        /// are dropped before sorting.
        /// </summary>
        public void SetListInfo(DataGridViewSelectedRowCollection items)
        {
            List<SeqPlayBackInfo> list = new List<SeqPlayBackInfo>();

            Guid nDeviceUID = Guid.Empty;

            EventLogTagObj tag = null;

            this.m_lstLinkedCam.Clear();

            // Orders rows by the number in their first cell; SortedList.Add throws
            // ArgumentException if two selected rows carry the same number.
            SortedList<int, EventLogTagObj> itemsSorted = new SortedList<int, EventLogTagObj>();

            for (int i = items.Count - 1; i >= 0; i--)
            {
                tag = items[i].Tag as EventLogTagObj;
                if (tag != null)
                {
                    int nIndex = 0;
                    // The first cell's number becomes both the sort key and the item's
                    // m_nRowIndex.
                    if (int.TryParse(items[i].Cells[0].Value.ToString(), out nIndex))
                    {
                        itemsSorted.Add(nIndex, tag);
                    }
                }
            }

            // Walks the keys from largest to smallest, so the queue comes out in descending order:
            // rows numbered 3, 7 and 5 are queued as 7, 5, 3.
            for (int i = itemsSorted.Count - 1; i >= 0; i--)
            {
                tag = itemsSorted.Values[i];
                if (tag != null)
                {
                    EventInfo info = DataCenter.GetInstance().EvtTable.Get(tag.m_nType);
                    if (info != null)
                    {
                        // Events with no EventInfo entry, or that fail this check, are left out of
                        // the queue.
                        if (EventCommonLib.IsAbleToPlayBackEvent(tag.m_strStatus, tag.m_nType))
                        {
                            // Motion start/stop events and the listed analytics-style unit types
                            // play from a linked camera rather than the event's own unit. Every
                            // other playable event goes straight to the default item below.
                            if ((tag.m_nType == LOG_TYPE.LOG_TYPE_GE_DETECTION_MOTION_START)
                              || (tag.m_nType == LOG_TYPE.LOG_TYPE_GE_DETECTION_MOTION_STOP)
                              || (info.m_nUnitType == UNIT_TYPE.UNIT_TYPE_ANALYTICS_EVENT)
                              || (info.m_nUnitType == UNIT_TYPE.UNIT_TYPE_VA)
                              || (info.m_nUnitType == UNIT_TYPE.UNIT_TYPE_FACE_DETECTION)
                              || (info.m_nUnitType == UNIT_TYPE.UNIT_TYPE_BEHAVIOR_ANALYSIS)
                              || (info.m_nUnitType == UNIT_TYPE.UNIT_TYPE_FACE_RECOGNITION)
                              || (info.m_nUnitType == UNIT_TYPE.UNIT_TYPE_BIOMETRICS_EVENT)
                              )
                            {
                                m_bGetEventAction = false;
                                bool bFoundLinkedCam = false;
                                // Reuses a camera already resolved for the same sensor UID earlier
                                // in this call; m_lstLinkedCam is cleared at the top, so nothing
                                // carries over between calls. If the cached unit is not a Camera,
                                // the loop breaks without a hit and a fresh request follows.
                                for (int k = 0; k < this.m_lstLinkedCam.Count; k++)
                                {
                                    if (this.m_lstLinkedCam[k].m_nSensorUID == tag.m_nUID)
                                    {
                                        BaseUnit obj = DataCenter.GetInstance().GetChannel(m_lstLinkedCam[k].m_nCamUID);
                                        if (obj != null && obj.GetType() == typeof(Camera))
                                        {
                                            Camera cam = (Camera)obj;
                                            nDeviceUID = cam.ParentUuid;
                                            list.Add(new SeqPlayBackInfo(nDeviceUID, m_lstLinkedCam[k].m_nCamUID, tag.DeviceTime, tag.m_nLogUid, itemsSorted.Keys[i], m_lstLinkedCam[k].m_nCamUID, tag.m_nUID));
                                            bFoundLinkedCam = true;
                                        }
                                        break;
                                    }
                                }

                                if (bFoundLinkedCam)
                                {
                                    continue;
                                }

                                int loopFindLinkedCam = 0;
                                // Blocks the calling thread, polling every 100 ms for at most 30
                                // rounds (about three seconds per event), until the reply flag
                                // turns true.
                                this.D_ReqEventAction(tag, (int)EXTERNAL_EVENT_ACTION_TYPE.EXTERNAL_EVENT_ACTION_TYPE_SEQ_PLAYBACK_CAMERA);

                                do
                                {
                                    System.Threading.Thread.Sleep(100);
                                    loopFindLinkedCam++;
                                } while (m_bGetEventAction != true && loopFindLinkedCam != 30);
                                // A reply naming a Camera adds an item keyed to that camera and
                                // caches the pairing, while a reply naming any other unit skips
                                // the event. With no reply in time, or an empty UID, the event
                                // falls through to the default item.
                                if (true == m_bGetEventAction
                                    && m_nLinkedCamUID != Guid.Empty)
                                {
                                    BaseUnit obj2 = DataCenter.GetInstance().GetChannel(m_nLinkedCamUID);
                                    if (obj2 != null && obj2.GetType() == typeof(Camera))
                                    {
                                        Camera cam = (Camera)obj2;
                                        nDeviceUID = cam.ParentUuid;
                                        LinkedCameraMatching match = new LinkedCameraMatching(tag.m_nUID, m_nLinkedCamUID);
                                        m_lstLinkedCam.Add(match);
                                        list.Add(new SeqPlayBackInfo(nDeviceUID, m_nLinkedCamUID, tag.DeviceTime, tag.m_nLogUid, itemsSorted.Keys[i], m_nLinkedCamUID, tag.m_nUID));
                                    }
                                    continue;
                                }
                            }

                            // Default item: the event's own device and unit with no linked camera,
                            // so SeqPlayBackInfo.UID yields tag.m_nUID.
                            list.Add(new SeqPlayBackInfo(tag.m_nDevUID, tag.m_nUID, tag.DeviceTime, tag.m_nLogUid, itemsSorted.Keys[i], Guid.Empty, tag.m_nUID));
                        }
                    }
                }
            }

            // Resets the cursor and flags and stops the watchdog before the old queue is replaced,
            // so no stale position carries into the new list.
            this.InitProgressValues();
            this.m_QueuePlayItmes.Clear();
            this.m_lstRowIndex.Clear();
            this.m_lstDateTime.Clear();
            this.m_lstSelectedRowIndex.Clear();
            this.m_bIsFailMediaOpen = false;
            this.m_bGetReleaseAuthority = false;

            for (int i = 0; i < list.Count; i++)
            {
                this.m_QueuePlayItmes.Add(list[i]);
                this.m_lstSelectedRowIndex.Add(list[i].m_nRowIndex);
            }

            // The start callback runs in both branches; only m_bGetReleaseAuthority differs, false
            // for an empty queue and true otherwise.
            if (this.m_QueuePlayItmes.Count == 0)
            {
                this.StartCallback();
                return;
            }

            this.m_bGetReleaseAuthority = true;
            this.StartCallback();
        }

        /// <summary>
        /// Puts the cursor back before the first item (-1), clears the direction and finish flags,
        /// and stops the watchdog; the queue itself is kept.
        /// </summary>
        public void InitProgressValues()
        {
            this.m_bGetReleaseAuthority = false;

            this.m_nIndex = -1;
            this.m_bIsFirstFrame = true;
            this.m_bIsStopSeqPlayCmd = false;
            this.m_bIsFinishNormalPaly = false;
            this.m_bIsFinishReversePlay = false;
            // Writes back the year m_pivotTime was created with; only the year is reset.
            this.m_pivotTime.wYear = 1987;
            this.m_bReverse = false;
            this.m_timer.Stop();
        }

        /// <summary>
        /// Steps back one item. Returns null on an empty queue, at item 0 or before the first
        /// item (-1), leaving m_nIndex unchanged.
        /// </summary>
        public SeqPlayBackInfo GetPreviousPlayItem()
        {
            if (this.m_QueuePlayItmes.Count == 0)
            {
                return null;
            }

            // m_nIndex of -1, before any item was played, also has no item before it.
            if (this.m_nIndex <= 0)
            {
                return null;
            }

            this.m_nIndex--;

            // The row and time lists hold only the current item, so each step replaces their
            // contents.
            m_lstRowIndex.Clear();
            m_lstDateTime.Clear();

            m_lstRowIndex.Add(m_QueuePlayItmes[m_nIndex].m_nRowIndex);
            m_lstDateTime.Add(m_QueuePlayItmes[m_nIndex].m_SysTime);
            this.m_nCurrentUID = m_QueuePlayItmes[m_nIndex].UID;
            return this.m_QueuePlayItmes[m_nIndex];
        }

        /// <summary>
        /// True at the first item or before any item, the same positions where GetPreviousPlayItem
        /// returns null.
        /// </summary>
        public bool IsFinishedReverseSeqPlay()
        {
            if (this.m_nIndex < 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True at the last item or past it. An empty queue with m_nIndex -1 also counts as
        /// finished, since -1 + 1 equals the count of 0.
        /// </summary>
        public bool IsFinishedNormalSeqPlay()
        {
            if (this.m_nIndex == this.m_QueuePlayItmes.Count)
            {
                return true;
            }

            if (this.m_nIndex + 1 == this.m_QueuePlayItmes.Count)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Advances the cursor and publishes the new item's row, time and UID. Returns null at the
        /// last item, or on an empty queue where -1 + 1 equals the count of 0; with three items and
        /// m_nIndex 2, the second test matches and the cursor stays put.
        /// </summary>
        public SeqPlayBackInfo GetNextPlayItem()
        {
            if (this.m_QueuePlayItmes.Count == this.m_nIndex)
            {
                return null;
            }

            if (this.m_QueuePlayItmes.Count == this.m_nIndex + 1)
            {
                return null;
            }

            this.m_nIndex++;

            m_lstRowIndex.Clear();
            m_lstDateTime.Clear();

            m_lstRowIndex.Add(m_QueuePlayItmes[m_nIndex].m_nRowIndex);
            m_lstDateTime.Add(m_QueuePlayItmes[m_nIndex].m_SysTime);
            this.m_nCurrentUID = m_QueuePlayItmes[m_nIndex].UID;
            return this.m_QueuePlayItmes[m_nIndex];
        }

        /// <summary>
        /// Builds a fresh list on every call, so callers may change it freely; its order follows
        /// the queue.
        /// </summary>
        public List<int> GetSelectedRowIndex()
        {
            lock(_lockObj)
            {
                List<int> list = new List<int>();
                for (int i = 0; i < m_QueuePlayItmes.Count; i++)
                {
                    list.Add(this.m_QueuePlayItmes[i].m_nRowIndex);
                }
                return list;
            }
        }

        public int GetSelectedRowCount
        {
            get
            {
                return this.m_QueuePlayItmes.Count;
            }
        }

        public int GetRowIndex
        {
            get
            {
                return this.m_nIndex;
            }
  
        }

        /// <summary>
        /// One queued entry. m_nUID is the unit to play and m_nParentUID is its parent (the
        /// camera's ParentUuid or the event's m_nDevUID). SetListInfo always sets m_nSourceUID to
        /// the event's own unit, and m_nRowIndex holds the number from the row's first cell.
        /// </summary>
        public class SeqPlayBackInfo
        {
            public Guid m_nParentUID = Guid.Empty;

            public Guid m_nUID = Guid.Empty;

            public SYSTEM_TIME m_SysTime = new SYSTEM_TIME(1987, 1, 1, 0, 0, 0, 0);

            public string m_strLogUID = "";

            public int m_nRowIndex = 0;

            public LOG_TYPE m_nLogType;

            public Guid m_nLinkedCamUID = Guid.Empty;

            public Guid m_nSourceUID = Guid.Empty; 

            public SeqPlayBackInfo(Guid nPID, Guid nUID, SYSTEM_TIME sysTime, string strLogUID, int nRowIndex, Guid nLinkedCamUID, Guid nSourceUID)
            {
                m_nParentUID = nPID;
                m_nUID = nUID;
                m_SysTime = sysTime;
                m_strLogUID = strLogUID;
                m_nRowIndex = nRowIndex;
                m_nLinkedCamUID = nLinkedCamUID;
                m_nSourceUID = nSourceUID;
            }

            /// <summary>
            /// The unit whose video plays: the linked camera when one is set, otherwise m_nUID.
            /// SetListInfo sets both to the same camera for linked events.
            /// </summary>
            public Guid UID
            {
                get
                {
                    if (m_nLinkedCamUID == Guid.Empty)
                    {
                        return m_nUID;
                    }
                    return m_nLinkedCamUID;
                }
            }
        }

        /// <summary>
        /// Sensor-to-camera pair cached in m_lstLinkedCam, so repeated events from one sensor
        /// within a SetListInfo call skip the request.
        /// </summary>
        public class LinkedCameraMatching
        {
            public Guid m_nSensorUID = Guid.Empty;

            public Guid m_nCamUID = Guid.Empty;

            public LinkedCameraMatching(Guid sensor, Guid camuid)
            {
                m_nSensorUID = sensor;
                m_nCamUID = camuid;
            }
        }
    }
}
