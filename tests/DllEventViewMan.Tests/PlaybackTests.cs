/*
 * Checks playback from the event lists. Double-clicking a live row, a search row or a thumbnail
 * opens a camera on the XScreen's selected tile. The opened start time is read from the latest
 * REQ_MEDIA_OPEN request the shell received (LastOpenedAt), and Plays checks the tile's open flag
 * and camera Uuid. The tests also cover go to time, zoom, repeat, the tile's speed buttons, the
 * instant-viewer menu and sequential play. ShortTimesData is a class fixture: xUnit builds its
 * data copy once for all tests of PlaybackTests and disposes it after them. The two tests that
 * pass no data path use the unmodified sample data.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.CustomTimeLine;
using CommonCustomControlLib.CustomControls.Event;
using CommonCustomControlLib.CustomDateTimePicker;
using CommonLib;
using CommonLib.Control;
using CommonModuleLib;
using XScreenCtrl;
using Xunit;

namespace DllEventViewMan.Tests
{
    // The sample data with 2 s before and 3 s after an event (system pre/post time), so repeat and sequences turn quickly,
    // with no recording of Elevator Hall on 13 Dec, and the Door Sensor's action table starting with the Gate Siren's output.
    public sealed class ShortTimesData : IDisposable
    {
        /// <summary>
        /// The transform rewrites the copy line by line. The C13 lines of 13 Dec map to null, and
        /// S1's action list "C11;C13" becomes "O1;C11;C13". The pre- and post-time settings become
        /// 2 and 3.
        /// </summary>
        public readonly string Dir = Rig.CopyOfData(l => l.StartsWith("C13\t2026-12-13") ? null : l.StartsWith("S1\t") ? l.Replace("C11;C13", "O1;C11;C13")
            : l.StartsWith("m_nSeqPlayPreTime") ? "m_nSeqPlayPreTime\t2" : l.StartsWith("m_nSeqPlayPostTime") ? "m_nSeqPlayPostTime\t3" : l);

        /// <summary>
        /// The shared copy is deleted once every test of the class has finished.
        /// </summary>
        public void Dispose() => Directory.Delete(Dir, true);
    }

    public class PlaybackTests : IClassFixture<ShortTimesData>
    {
        private readonly string m_strData;

        public PlaybackTests(ShortTimesData data) { m_strData = data.Dir; }

        // the search tab with the sample logs of the given days of Dec 2026 (newest first)
        private static DataListViewEx Search(Rig rig, int nFirstDay = 11, int nLastDay = 13)
        {
            rig.OpenSearchTab(nFirstDay, nLastDay);
            rig.Get<CustomButtonEx>("m_btnEventSearch").PerformClick();
            DataListViewEx list = rig.Get<DataListViewEx>("m_EventSearchListView");
            Assert.True(rig.WaitFor(() => list.Rows.Count > 0), "no rows shown");
            return list;
        }

        /// <summary>
        /// This is the start of the first time range in the most recent media-open request, which
        /// is where playback was asked to begin.
        /// </summary>
        private static DateTime LastOpenedAt(Rig rig) =>
            ((MediaReq)rig.Shell.Received.Last(r => r.m_nCommand == REQ_TYPE.REQ_MEDIA_OPEN).m_lstData[0]).m_lstTime[0].m_tStart.ToDateTime();

        private static bool Plays(Rig rig, string camera)
        {
            TileStatus ts = rig.Get<XScreen>("m_xScreen").GetSelectedTileStatus();
            return ts.m_bMediaOpen && ts.m_CamUuid == rig.Shell.Data.Units.First(u => u.Name == camera).Uuid;
        }

        private static DateTime PlayTime(Rig rig) => rig.Get<SYSTEM_TIME>("m_PlayBackRecTime").ToDateTime();

        /// <summary>
        /// Asked is true when the shell received the command with that exact m_nParam. The default
        /// is 0.
        /// </summary>
        private static bool Asked(Rig rig, REQ_TYPE cmd, int nParam = 0) => rig.Shell.Received.Exists(r => r.m_nCommand == cmd && r.m_nParam == nParam);

        [Fact]
        public void DoubleClickingALiveOrSearchRowPlaysItsCameraAndGoToZoomRepeatAndTheCameraComboWork()
        {
            using (Rig rig = new Rig(m_strData))
            {
                DataListViewEx live = rig.Get<DataListViewEx>("m_LiveEventListView");
                Assert.True(rig.WaitFor(() => live.Rows.Count > 0));
                Rig.DoubleClick(live, Rig.RowOf(live, "100121")); // motion at Lobby Entrance, pushed just now
                Assert.True(rig.WaitFor(() => Plays(rig, "Lobby Entrance")), "not playing");
                Assert.True(Asked(rig, REQ_TYPE.REQ_GET_SERVER_EVENT, 2) && Asked(rig, REQ_TYPE.REQ_PERMISSION_MANAGE));
                // an event younger than 30 s plays from 30 s before it
                SYSTEM_TIME tEvent = ((EventLogTagObj)live.Rows[Rig.RowOf(live, "100121")].Tag).DeviceTime;
                // Only the 30 s rule applies to such a fresh event. For example, an event at
                // 10:00:00 opens at 09:59:30.
                Assert.Equal(tEvent.ToDateTime().AddSeconds(-30), LastOpenedAt(rig));
                Assert.True(Asked(rig, REQ_TYPE.SEARCH_CALENDAR) && Asked(rig, REQ_TYPE.SEARCH_TIME_RECORD));
                Assert.True(rig.Get<CustomTimeLineEx>("PlayerTimeLine").TimeLineCtrl.IsExistRecData());

                DataListViewEx list = Search(rig);
                int row = Rig.RowOf(list, "100109"); // audio at Lobby Entrance, 2026-12-13 15:31:34, linked to Lobby Desk
                Rig.Click(list, MouseButtons.Left, row);
                CustomComboBoxEx cams = rig.Get<CustomComboBoxEx>("m_cbLinkedCamera");
                // The linked cameras are loaded by the single click and awaited before the
                // double-click, so the combo is ready for the switch at the end.
                Assert.True(rig.WaitFor(() => cams.Count == 2));
                Rig.DoubleClick(list, row);
                Assert.True(rig.WaitFor(() => Plays(rig, "Lobby Entrance") && PlayTime(rig).Year == 2026 && PlayTime(rig).Day == 13), "not playing");
                Assert.Equal(new DateTime(2026, 12, 13, 15, 31, 32), LastOpenedAt(rig)); // the system pre-time (2 s) before it

                rig.Get<CustomDateTimePicker>("m_GotoTimePicker").Value = new DateTime(2026, 12, 13, 15, 50, 0);
                rig.Get<CustomButtonEx>("m_btnGoto").PerformClick();
                // Go to time seeks within the open media. The test only requires the clock to
                // reach 15:50.
                Assert.True(rig.WaitFor(() => PlayTime(rig) >= new DateTime(2026, 12, 13, 15, 50, 0)), "go to time did not seek");

                CustomButtonEx zoomIn = rig.Get<CustomButtonEx>("m_btnZoomIn");
                zoomIn.PerformClick();
                Assert.EndsWith("1.5", zoomIn.ToolTipText);
                rig.Get<CustomButtonEx>("m_btnZoomOut").PerformClick();
                // The zoom level shows in the zoom-in tooltip: 1.0, then 1.5 after one zoom in,
                // then back to 1.0.
                Assert.EndsWith("1.0", zoomIn.ToolTipText);
                zoomIn.PerformClick();
                DateTime tOpened = LastOpenedAt(rig);
                rig.Get<CustomButtonEx>("m_btnZoomBackToBasic").PerformClick();
                Assert.EndsWith("1.0", zoomIn.ToolTipText);
                rig.Pump(500);
                // After the seek to 15:50, play is still more than 10 minutes past the latest open
                // start. That shows the zoom reset did not reopen the media at that start.
                Assert.True(PlayTime(rig) > tOpened.AddMinutes(10), "resetting the zoom reopened the media");

                // repeat plays from 2 s before the event to 3 s after it, and again
                rig.Get<CustomButtonEx>("m_btnRepeatPlay").PerformClick();
                // The post time is 3 s, so repeat must reach 15:31:34 + 3 s = 15:31:37.
                Assert.True(rig.WaitFor(() => PlayTime(rig) >= new DateTime(2026, 12, 13, 15, 31, 37)), "repeat did not reach the post time");
                // The loop then jumps back to before the event at 15:31:34.
                Assert.True(rig.WaitFor(() => PlayTime(rig) < new DateTime(2026, 12, 13, 15, 31, 34)), "repeat did not loop");

                cams.SelectedIndex = 1; // the user picks Lobby Desk
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted in
                // WinForms, so the test raises it to act as the user's pick.
                Rig.Raise(cams, "OnSelectionChangeCommitted", EventArgs.Empty);
                Assert.True(rig.WaitFor(() => Plays(rig, "Lobby Desk")), "the linked camera does not play");
            }
        }

        [Fact]
        public void ASensorEventPlaysItsLinkedCamera()
        {
            using (Rig rig = new Rig(m_strData))
            {
                DataListViewEx list = Search(rig, 13, 13);
                Rig.DoubleClick(list, Rig.RowOf(list, "100105")); // sensor input at Door Sensor 13:07:33, linked to the siren, then Lobby Entrance
                Assert.True(rig.WaitFor(() => Plays(rig, "Lobby Entrance")), "not playing");
                // The open starts 2 s before 13:07:33. The camera is Lobby Entrance, even though
                // output O1 now heads the Door Sensor's action table.
                Assert.Equal(new DateTime(2026, 12, 13, 13, 7, 31), LastOpenedAt(rig));
            }
        }

        [Fact]
        public void AfterAFailedOpenTheNextEventOfTheSameRecorderPlaysAtOnce()
        {
            using (Rig rig = new Rig(m_strData))
            {
                DataListViewEx list = Search(rig, 13, 13);
                Rig.DoubleClick(list, Rig.RowOf(list, "100100")); // Elevator Hall, not recorded that day
                // The open fails with the no-data state because ShortTimesData removed C13's
                // recording of 13 Dec.
                Assert.True(rig.WaitFor(() => rig.Get<XScreen>("m_xScreen").GetSelectedTileStatus().m_bNoData), "the open did not fail");
                Rig.DoubleClick(list, Rig.RowOf(list, "100113")); // Lobby Desk on the same recorder
                Assert.True(rig.WaitFor(() => Plays(rig, "Lobby Desk")), "not playing");
            }
        }

        [Fact]
        public void TheTileControlsStepTheSpeedWithinTheRecordersCapAndPauseAndLastReachThePlayer()
        {
            using (Rig rig = new Rig(m_strData))
            {
                DataListViewEx list = Search(rig);
                Rig.DoubleClick(list, Rig.RowOf(list, "100109")); // Lobby Entrance on NVR Lobby: forward up to x4, backward up to -2
                Assert.True(rig.WaitFor(() => Plays(rig, "Lobby Entrance") && PlayTime(rig).Day == 13), "not playing");
                DateTime tOpen = LastOpenedAt(rig);
                XScreen screen = rig.Get<XScreen>("m_xScreen");
                // The tile's control buttons sit in the screen's single FlowLayoutPanel and are
                // found by caption.
                Func<string, Button> button = text => screen.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == text);
                Func<string, string> press = text =>
                {
                    button(text).PerformClick();
                    // press returns the tile's third text line up to its first double space, which
                    // holds the speed or state shown after the click.
                    return screen.Controls.OfType<XTile.Tile>().Single().Text.Split('\n')[2].Split(new[] { "  " }, StringSplitOptions.None)[0];
                };
                // Forward steps go x1 to x2 to x4, and the next step wraps back to x1 at NVR
                // Lobby's cap of 4. Backward steps go x-1 to x-2, and the next wraps to x-1 at the
                // cap of -2.
                Assert.Equal(new[] { "x2", "x4", "x1", "x-1", "x-2", "x-1" }, new[] { ">>", ">>", ">>", "<<", "<<", "<<" }.Select(press).ToArray());
                DateTime t = PlayTime(rig);
                // The last press left x-1, so the clock must fall by more than 1 s.
                Assert.True(rig.WaitFor(() => PlayTime(rig) < t.AddSeconds(-1)), "does not play backward");
                Assert.Equal("Paused", press("Pause"));
                t = PlayTime(rig);
                rig.Pump(600);
                // While paused, the clock must not move across a 600 ms pump.
                Assert.Equal(t, PlayTime(rig));
                Assert.Equal("End of recording", press("Last"));
                // Last jumps to the final second of the played day.
                Assert.Equal(new DateTime(2026, 12, 13, 23, 59, 59), PlayTime(rig));
                // opened(n) is true when exactly n media opens have been sent and the tile still
                // plays Lobby Entrance. The first open was the double-click.
                Func<int, bool> opened = n => rig.Shell.Received.Count(r => r.m_nCommand == REQ_TYPE.REQ_MEDIA_OPEN) == n && Plays(rig, "Lobby Entrance");
                button("Day").PerformClick();
                Assert.True(rig.WaitFor(() => opened(2)), "Day did not open");
                button("Play").PerformClick(); // reopens the event's media after Day, whatever the close's authority release
                Assert.True(rig.WaitFor(() => opened(3)), "Play after Day did not reopen");
                button("Play").PerformClick();
                Assert.True(rig.WaitFor(() => opened(4)), "Play did not reopen");
                // The fourth open starts at the same time as the first, the event's own start.
                Assert.Equal(tOpen, LastOpenedAt(rig));
            }
        }

        [Fact]
        public void AnEventInARecordingGapPlaysFromTheLastSegmentOfItsDay()
        {
            using (Rig rig = new Rig())
            {
                DataListViewEx list = Search(rig, 11, 11);
                Rig.DoubleClick(list, Rig.RowOf(list, "100012")); // audio at Parking Gate 06:20:02: 10 s before is in the gap 06:00-06:20
                Assert.True(rig.WaitFor(() => Plays(rig, "Parking Gate")), "not playing");
                // The 10 s before the event, 06:19:52, falls in the 06:00-06:20 gap, so the open
                // starts at 06:20:00 instead.
                Assert.Equal(new DateTime(2026, 12, 11, 6, 20, 0), LastOpenedAt(rig));
            }
        }

        [Fact]
        public void DoubleClickingAThumbnailPlaysItsEventAndHoveringShowsThePreview()
        {
            using (Rig rig = new Rig(m_strData))
            {
                CustomThumbnailList strip = rig.Get<CustomThumbnailList>("m_ThumbnailList");
                // The thumbnail is looked up again on each call, not held, because the strip's
                // controls may change between calls.
                Func<CustomThumbnail> pos = () => strip.Controls.OfType<CustomThumbnail>().FirstOrDefault(t => t.ThumbnailObj.strLogID == "100125");
                Assert.True(rig.WaitFor(() => pos() != null));
                // Double-click, hover and leave are raised through the control's protected
                // handlers.
                Rig.Raise(pos(), "OnDoubleClick", EventArgs.Empty); // a sale at Register 1: its linked camera plays
                Assert.True(rig.WaitFor(() => Plays(rig, "Parking Level 1")), "not playing");
                // A thumbnail double-click asks for the server event with parameter 2 on a live
                // row and 5 here.
                Assert.True(Asked(rig, REQ_TYPE.REQ_GET_SERVER_EVENT, 5));

                Rig.Raise(pos(), "OnMouseHover", EventArgs.Empty);
                Assert.True(rig.Get<Form>("m_ThumbnailPreviewForm").Visible);
                Rig.Raise(pos(), "OnMouseLeave", EventArgs.Empty);
                Assert.False(rig.Get<Form>("m_ThumbnailPreviewForm").Visible);
            }
        }

        [Fact]
        public void TheListMenuAsksTheShellForTheInstantViewersOfTheEvent()
        {
            using (Rig rig = new Rig(m_strData))
            {
                DataListViewEx list = rig.Get<DataListViewEx>("m_LiveEventListView");
                Assert.True(rig.WaitFor(() => list.Rows.Count > 0));
                Rig.Click(list, MouseButtons.Right, Rig.RowOf(list, "100121"));
                ContextMenuStrip menu = rig.Get<ContextMenuStrip>("m_ContextMenu");
                // Item 0 asks for the instant live viewer and item 1 for the instant playback
                // viewer, as the loop below checks.
                menu.Items[0].PerformClick();
                menu.Items[1].PerformClick();
                menu.Close();
                foreach (REQ_TYPE cmd in new[] { REQ_TYPE.SHOW_INSTANT_LIVE_VIEWER, REQ_TYPE.SHOW_INSTANT_PLAY_BACK_VIEWER })
                    Assert.Equal("100121", ((EventLogTagObj)rig.Shell.Received.Single(r => r.m_nCommand == cmd).m_lstData[0]).LogUid);
                // The shell's log entry for the playback viewer ends with the event's camera name.
                Assert.Contains(rig.Shell.ShellLog, l => l.StartsWith("SHOW_INSTANT_PLAY_BACK_VIEWER") && l.EndsWith("Lobby Entrance"));
            }
        }

        [Fact]
        public void SequentialPlayPlaysEachSelectedRowInTurnUntilStopped()
        {
            using (Rig rig = new Rig(m_strData))
            {
                DataListViewEx list = Search(rig);
                // a queue just built from two rows, before its first item plays, has no item to step back to
                SeqPlayBack queue = new SeqPlayBack(null, null, () => { });
                Rig.Click(list, MouseButtons.Left, Rig.RowOf(list, "100109"), Rig.RowOf(list, "100101"));
                queue.SetListInfo(list.SelectedRows);
                Assert.Equal(2, queue.GetSelectedRowCount);
                Assert.Null(queue.GetPreviousPlayItem());
                string[] ids = { "100109", "100113", "100118" }, cams = { "Lobby Entrance", "Lobby Desk", "Parking Level 2" };
                // Three rows are selected by a right-click, and menu item 2 then starts sequential
                // play over them.
                Rig.Click(list, MouseButtons.Right, ids.Select(id => Rig.RowOf(list, id)).ToArray());
                ContextMenuStrip menu = rig.Get<ContextMenuStrip>("m_ContextMenu");
                menu.Items[2].PerformClick();
                menu.Close();
                for (int i = 0; i < ids.Length; i++)
                {
                    // Each item plays for only about 2 s before plus 3 s after its event, so each
                    // camera comes up within 20 s. Its row takes the playing colour.
                    Assert.True(rig.WaitFor(() => Plays(rig, cams[i]), 20000), cams[i] + " did not play");
                    Assert.Equal(EventCommonLib.GetPlayingRowsColor, list.Rows[Rig.RowOf(list, ids[i])].DefaultCellStyle.BackColor);
                }
                rig.Get<CustomButtonEx>("m_btnSeqPlayCtrl").PerformClick();
                Assert.True(rig.WaitFor(() => !rig.Get<XScreen>("m_xScreen").GetSelectedTileStatus().m_bMediaOpen), "the player stays open");
                // Stopping closes the tile and clears the queue's sequential-play flag.
                Assert.False(rig.Get<SeqPlayBack>("m_seqPlayBack").m_bIsSeqPlay);
            }
        }

        [Fact]
        public void SequentialPlayNeedsTwoSelectedRows()
        {
            using (Rig rig = new Rig(m_strData))
            {
                DataListViewEx list = Search(rig);
                Rig.Click(list, MouseButtons.Right, Rig.RowOf(list, "100109"));
                ContextMenuStrip menu = rig.Get<ContextMenuStrip>("m_ContextMenu");
                menu.Close();
                Assert.False(rig.Get<CustomButtonEx>("m_btnSeqPlayCtrl").Enabled);
                // With one row selected, both the control button and the menu entry stay disabled.
                Assert.False(menu.Items[2].Enabled);
            }
        }
    }
}
