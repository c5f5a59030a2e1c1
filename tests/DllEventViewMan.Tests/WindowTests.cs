/*
 * Drives a live EventViewMan window through a shared Rig and checks what reaches the shell, which
 * records each request as a line in ShellLog. Tests cover the upper menu's log-out, log-in and
 * lock, the layout after a resize, a close the shell refuses and one it allows, and playback with
 * the licence refused. Each test builds its own Rig in a using block. Most checks wait through
 * WaitFor, because the window's reactions can land after the click returns.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonMenuControlLib;
using Xunit;

namespace DllEventViewMan.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Returns whether WaitFor saw this exact line appear in the shell's log, so an entry
        /// written after the click returns is still found.
        /// </summary>
        static bool Logged(Rig rig, string line) => rig.WaitFor(() => rig.Shell.ShellLog.Contains(line));

        // log-out, log-in and lock reach the shell; the layout follows a resize; the close asks the shell
        // (maximise and restore need a window manager, which the test display has not)
        [Fact]
        public void UpperMenuWindowStatesAndCloseGoThroughTheShell()
        {
            using (Rig rig = new Rig())
            {
                EventViewMan f = rig.Form;
                var menu = rig.Get<CommonUpperViewMenu>("EventMenu");
                string user = rig.Shell.LoginUser.Name;
                menu.LogOut.PerformClick();
                Assert.True(Logged(rig, "logout " + user));
                // After a log-out the same button becomes the log-in button, so the second click
                // on LogOut below logs the same user back in.
                Assert.Equal("로그인", menu.LogOut.Text);
                Assert.False(menu.Login_ID.Visible);
                menu.LogOut.PerformClick();
                Assert.True(Logged(rig, "login " + user));
                Assert.True(rig.WaitFor(() => menu.Login_ID.Visible && menu.Login_ID.Text == user && menu.LogOut.Text == "Log Out"));
                // The lock button is picked as the menu's only other Button, and Single throws if
                // the menu ever holds more than one.
                menu.Controls.OfType<Button>().Single(b => b != menu.LogOut).PerformClick();
                Assert.True(Logged(rig, "screen locked"));

                f.Size = new Size(1300, 900);
                rig.Pump(300);
                // A 1300 by 900 form gives a body 29 pixels shorter at full width, a menu 2 pixels
                // narrower, and a side menu panel 10 pixels shorter than the live panel.
                Assert.Equal(new Size(1300, 871), f.FormBody.Size);
                Assert.Equal(1298, menu.Width);
                Assert.Equal(rig.Get<Panel>("m_LivePanel").Height - 10, rig.Get<Panel>("m_LiveSideMenuPanel").Height);
                f.CloseButton.PerformClick();
                Assert.True(rig.WaitFor(() => f.IsDisposed));
                // An answer of 0 from the shell is the one that lets the window dispose.
                Assert.Contains("show viewer VIEWER False -> 0", rig.Shell.ShellLog);
            }
        }

        [Fact]
        public void CloseRefusedByTheShellKeepsTheWindow()
        {
            using (Rig rig = new Rig())
            {
                // Any answer but 0, here 25, must leave the window visible and undisposed even
                // after extra pumping.
                rig.Shell.CloseAnswer = 25;
                rig.Form.CloseButton.PerformClick();
                Assert.True(Logged(rig, "show viewer VIEWER False -> 25"));
                rig.Pump(300);
                Assert.True(rig.Form.Visible && !rig.Form.IsDisposed);
            }
        }

        // the licence stand-in refuses: map and report-from-server stay hidden, and playback still works beside them
        [Fact]
        public void RefusedLicenceKeepsMapAndServerReportHidden()
        {
            using (Rig rig = new Rig())
            {
                var side = rig.Get<CommonModuleLib.MenuComponent>("m_LiveSideMenu");
                Assert.True(rig.WaitFor(() => side.CustomDeviceTreeview.treeView.Nodes.Count > 0));
                // With the licence refused, neither the map host nor the map's current user group
                // is ever set.
                Assert.Null(rig.Get<object>("GoogleMapelementHostCtrl"));
                Assert.Null(DllGoogleMapViewerMan.Common.GMapCommonUtil.CurrentUserGroup);
                foreach (string name in new[] { "m_lblEventLocation", "m_btnGISLeft", "m_btnGISRight" })
                    Assert.False(rig.Get<Control>(name).Visible, name);

                var list = rig.Get<DataGridView>("m_LiveEventListView");
                // the live events of two cameras that recorded
                Assert.True(rig.WaitFor(() => list.Rows.Count >= 4));
                Rig.DoubleClick(list, Rig.RowOf(list, "100123"));
                Assert.True(rig.WaitFor(() => rig.Shell.ShellLog.Any(l => l.StartsWith("media open"))));
                // Double-clicking a second camera's row must close the media opened for the first.
                Rig.DoubleClick(list, Rig.RowOf(list, "100124"));
                Assert.True(rig.WaitFor(() => rig.Shell.ShellLog.Any(l => l.StartsWith("media close"))));
                // The time picker is expected to settle at a Left of 165 once playback has
                // switched.
                Assert.True(rig.WaitFor(() => rig.Get<Control>("m_GotoTimePicker").Left == 165));

                rig.Get<CustomTextButtonEx>("LogSearchTab").PerformClick();
                rig.Pump(300);
                Assert.True(rig.Get<Control>("m_btnEventLogBackup").Visible);
                Assert.False(rig.Get<Control>("m_btnReportFromServer").Visible);
                Assert.False(rig.Get<bool>("m_bGoogleLicensed"));
            }
        }

        // the window's close, which the shell allows and hides the viewer for, with playback open, a live row selected
        // and the search tab shown: the media and authority are released, the settings saved and the dialogs closed
        [Fact]
        public void ClosedWindowReleasesPlaybackSavesItsSettingsAndClosesDialogs()
        {
            using (Rig rig = new Rig())
            {
                EventViewMan f = rig.Form;
                rig.ClickRow(rig.Get<DataGridView>("m_LiveEventListView"), "100121");
                // The start calendar is opened here so the close has a visible calendar dialog to
                // dispose.
                rig.OpenSearchTab(13, 13).StartCalendar.PerformClick();
                rig.Get<Button>("m_btnEventSearch").PerformClick();
                var list = rig.Get<DataGridView>("m_EventSearchListView");
                Assert.True(rig.WaitFor(() => list.Rows.Count > 0));
                Rig.DoubleClick(list, Rig.RowOf(list, "100113"));
                Assert.True(rig.WaitFor(() => rig.Shell.ShellLog.Any(l => l.StartsWith("media open"))));
                Form calendar = rig.Get<Form>("CalForm");
                Assert.True(calendar.Visible);

                // Only log lines written after the close are searched, so entries from the earlier
                // playback cannot satisfy the check.
                int nLogged = rig.Shell.ShellLog.Count;
                f.CloseButton.PerformClick();
                // Checked without waiting: the close disposes the form and the calendar within the
                // click itself.
                Assert.True(f.IsDisposed && calendar.IsDisposed);
                Assert.Null(rig.Get<Form>("EndCalForm"));
                Assert.Empty(rig.Get<ContextMenuStrip>("m_ContextMenu").Items);
                // Both the media close and the authority release must appear; Intersect counts
                // each distinct line once.
                Assert.True(rig.WaitFor(() => rig.Shell.ShellLog.Skip(nLogged).Intersect(new[] { "media close Lobby Desk", "release authority NVR Lobby NONE" }).Count() == 2));
                Assert.True(File.Exists(Path.Combine(rig.DbPath, "ConsoleLogQueryEventViewerPreset.xml")));
                Assert.True(File.Exists(Path.Combine(rig.DbPath, "UI_CONFIG.ini")));
            }
        }
    }
}
