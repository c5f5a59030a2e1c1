/*
 * Checks the live event tab: pushed events become list rows and thumbnails unless their device or
 * type is unchecked in the side trees. Selecting a row fills the detail labels and the
 * linked-camera combo. Confirming sends ON_UPDATE_LOG, and the confirmation then shows in the live
 * row and in a later search. The tests also cover whether the confirm button is enabled for the
 * user's group, the 255-character limit on the message and the history dialog. Rows are found by
 * the log id on each row's EventLogTagObj tag (Tags). Tree nodes are keyed by a unit's Uuid string
 * (Uid) or by a type code.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonLib.Control;
using Xunit;

namespace DllEventViewMan.Tests
{
    public class LiveEventTests
    {
        static EventLogTagObj[] Tags(DataListViewEx list) => list.Rows.Cast<DataGridViewRow>().Select(r => (EventLogTagObj)r.Tag).ToArray();

        static string Uid(Rig rig, string name) => rig.Shell.Data.Units.Find(u => u.Name == name).Uuid.ToString();

        [Fact]
        public void PushedEventsBecomeRowsAndThumbnailsUnlessUncheckedInTheSideTrees()
        {
            using (Rig rig = new Rig())
            {
                var list = rig.Get<DataListViewEx>("m_LiveEventListView");
                var thumbs = rig.Get<CustomThumbnailList>("m_ThumbnailList");
                var menu = rig.Get<CommonModuleLib.MenuComponent>("m_LiveSideMenu");
                // Parking Gate (3rd live event) and the Alarm Input type (6th) are unchecked before they come
                menu.CustomDeviceTreeview.treeView.Nodes.Find(Uid(rig, "Parking Gate"), true)[0].Checked = false;
                menu.m_EvtTypeScrollTree.treeView.Nodes.Find(rig.Shell.Data.TypeCodes["ALARM_IN"].ToString(), true)[0].Checked = false;
                // Rows are added over time, so the test waits for the last live event, 100130,
                // before reading the list.
                Assert.True(rig.WaitFor(() => Tags(list).Any(t => t.LogUid == "100130")), "the last live event never became a row");

                EventLogTagObj[] tags = Tags(list);
                // Live events run 100121..100130. The 3rd, 100123, is from Parking Gate and the
                // 6th, 100126, is of the Alarm Input type. 100127 below shows that other events
                // still get through.
                Assert.DoesNotContain(tags, t => t.LogUid == "100123" || t.LogUid == "100126");
                Assert.Contains(tags, t => t.LogUid == "100127");
                int first = Array.FindIndex(tags, t => t.LogUid == "100121");
                DataGridViewRow row = list.Rows[first];
                Assert.Equal("New", row.Cells[2].FormattedValue);
                Assert.Equal("Motion Detection", row.Cells[3].FormattedValue);
                Assert.Equal("Lobby Entrance", row.Cells[5].FormattedValue);
                // The row time is within the last minute because the sample events are pushed as
                // the rig starts.
                Assert.InRange((DateTime)row.Cells[7].Value, DateTime.Now.AddMinutes(-1), DateTime.Now);
                Assert.Contains(thumbs.Controls.Cast<CustomThumbnail>(), t => t.ThumbnailObj.strLogID == "100121");

                rig.Get<Button>("m_btnScrollLock").PerformClick();
                // One button sets scroll lock on both the list and the thumbnail strip.
                Assert.True(list.ScrollLock && thumbs.IsFixScroll);

                rig.Get<Button>("m_btnThumbnailList").PerformClick();
                Assert.True(rig.Get<SplitContainer>("m_LiveSplitContainer").Panel1Collapsed);
                Assert.Empty(thumbs.Controls);
                // Hiding the thumbnails also empties the strip and stores the toggle as 0 in
                // UI_CONFIG.ini under the rig's database path.
                Assert.Contains("THUMBNAIL_BUTTONTOGGLED=0", File.ReadAllText(Path.Combine(rig.DbPath, "UI_CONFIG.ini")));

                rig.Get<Button>("m_btnSearchDataDelete").PerformClick();
                Assert.Equal(0, list.Rows.Count);
            }
        }

        [Fact]
        public void SelectingARowFillsTheDetailsAndTheLinkedCameras()
        {
            using (Rig rig = new Rig())
            {
                var list = rig.Get<DataListViewEx>("m_LiveEventListView");
                rig.ClickRow(list, "100122");
                var cameras = rig.Get<CustomComboBoxEx>("m_cbLinkedCamera");
                // The linked cameras fill in after the row click returns, so the test polls for
                // the two entries.
                Assert.True(rig.WaitFor(() => cameras.Count == 2), "the linked cameras of the door sensor never came");
                Assert.Contains("Door Sensor", rig.Get<Label>("m_lbDeviceInfoText").Text);
                Assert.Equal("Sensor Input", rig.Get<Label>("m_lbEvtTypeText").Text);
                Assert.Equal("New", rig.Get<Label>("m_lbStatusText").Text);
                // The user name is blank because the event is still New and unconfirmed.
                Assert.Equal("", rig.Get<Label>("m_lbUserNameText").Text);
                Assert.NotEqual("", rig.Get<Label>("m_lbTimeText").Text);
                Assert.Contains("Elevator Hall", cameras.GetItemText(1));
            }
        }

        [Fact]
        public void ConfirmSendsTheUpdateAndTheRowShowsTheConfirmationLiveAndInASearch()
        {
            using (Rig rig = new Rig())
            {
                var list = rig.Get<DataListViewEx>("m_LiveEventListView");
                rig.ClickRow(list, "100121");
                // Message kind 1 shows up as "Abnormal" in column 11 of the row below.
                rig.Get<CustomComboBoxEx>("m_cbConfirmMsgKind").SelectedIndex = 1;
                rig.Get<TextBox>("m_txtConfirmMsg").Text = "False alarm, cleaner";
                rig.Get<Button>("m_btConfirm").PerformClick();

                // Single also proves that the confirm sends exactly one update. Its first data
                // item is the Log carrying the selected id.
                Log sent = (Log)rig.Shell.Received.Single(r => r.m_nCommand == REQ_TYPE.ON_UPDATE_LOG).m_lstData[0];
                Assert.Equal("100121", sent.m_nLogID);
                Func<DataGridViewRow> row = () => list.Rows[Array.FindIndex(Tags(list), t => t.LogUid == "100121")];
                // The row is polled because its status may change after the click returns.
                Assert.True(rig.WaitFor(() => (string)row().Cells[2].Value == "Confirmed"), "the row never showed the confirmation");
                Assert.Equal("False alarm, cleaner", row().Cells[10].Value);
                Assert.Equal("Abnormal", row().Cells[11].Value);

                rig.Get<Button>("LogSearchTab").PerformClick();
                // A search run after the confirmation must list the log with the confirmed status
                // and message, not its earlier New state.
                rig.Get<Button>("m_btnEventSearch").PerformClick();
                var search = rig.Get<DataListViewEx>("m_EventSearchListView");
                Assert.True(rig.WaitFor(() => Tags(search).Any(t => t.LogUid == "100121")), "the search never listed the log");
                DataGridViewRow found = search.Rows[Array.FindIndex(Tags(search), t => t.LogUid == "100121")];
                Assert.Equal("Confirmed", found.Cells[2].FormattedValue);
                Assert.Equal("False alarm, cleaner", found.Cells[10].FormattedValue);
            }
        }

        [Fact]
        public void AGroupWithoutTheConfirmPermissionCannotConfirm()
        {
            // The guard user's group lacks the confirm permission. The variable is cleared in
            // finally so that later rigs start as the default user.
            Environment.SetEnvironmentVariable("EVENTVIEW_USER", "guard");
            try
            {
                using (Rig rig = new Rig())
                {
                    var list = rig.Get<DataListViewEx>("m_LiveEventListView");
                    rig.ClickRow(list, "100121");
                    // The pump lets the selection settle before the button state is checked.
                    rig.Pump(300);
                    Button confirm = rig.Get<Button>("m_btConfirm");
                    Assert.False(confirm.Enabled);
                }
            }
            finally { Environment.SetEnvironmentVariable("EVENTVIEW_USER", null); }
            // an event the user may confirm, then one of a device without that right
            using (Rig rig = new Rig())
            {
                var list = rig.Get<DataListViewEx>("m_LiveEventListView");
                Button confirm = rig.Get<Button>("m_btConfirm");
                rig.ClickRow(list, "100121");
                Assert.True(rig.WaitFor(() => confirm.Enabled));
                // The group is swapped on the DataCenter instance itself. It takes effect at the
                // next row selection.
                DataCenter.GetInstance().m_CurrentUserGroup = new UserGroup { m_nPermission = AUTHORITY_TYPE.VIEW_EVENT_VIEWER };
                rig.ClickRow(list, "100122");
                rig.Pump(300);
                Assert.False(confirm.Enabled);
            }
        }

        [Fact]
        public void TheConfirmMessageTakesNoMoreThan255Characters()
        {
            using (Rig rig = new Rig())
            {
                TextBox box = rig.Get<TextBox>("m_txtConfirmMsg");
                // a key typed into the box: true when the box refuses the character
                Func<char, bool> refused = c => { var e = new KeyPressEventArgs(c); Rig.Raise(box, "OnKeyPress", e); return e.Handled; };
                // With 254 characters, a 255th is accepted. At 255, a further 'c' is refused but a
                // backspace is not, so the user can still delete.
                box.Text = new string('a', 254);
                Assert.False(refused('b'));
                box.Text += "b";
                Assert.True(refused('c'));
                Assert.False(refused('\b'));
            }
        }

        [Fact]
        public void HistoryListsTheSelectedLogsOriginalStateAndItsConfirmation()
        {
            using (Rig rig = new Rig())
            {
                var list = rig.Get<DataListViewEx>("m_LiveEventListView");
                rig.ClickRow(list, "100121");
                rig.Get<TextBox>("m_txtConfirmMsg").Text = "Checked";
                rig.Get<Button>("m_btConfirm").PerformClick();
                // The history is opened only once the confirmation has reached the row's tag.
                Assert.True(rig.WaitFor(() => Tags(list).Any(t => t.LogUid == "100121" && t.m_strStatus == "Confirmed")));

                string[][] rows = null;
                // The dialog handler is registered before the History click. It copies each row's
                // status (column 2) and message (column 10), then closes the dialog.
                Rig.OnDialog<LogHistoryForm>(dlg =>
                {
                    var grid = dlg.Controls.Find("LiveEventListView", true).OfType<DataListViewEx>().Single();
                    rows = grid.Rows.Cast<DataGridViewRow>().Select(r => new[] { (string)r.Cells[2].FormattedValue, (string)r.Cells[10].FormattedValue }).ToArray();
                    dlg.Close();
                });
                rig.Get<Button>("m_btnHistory").PerformClick();
                Assert.True(rig.WaitFor(() => rows != null), "the history dialog never showed");
                // History asks the server with a LOG_CONTACT query carrying the selected log's
                // uid.
                Assert.Equal("100121", ((LogQuery)rig.Shell.Received.Last(r => r.m_nCommand == REQ_TYPE.LOG_CONTACT).m_lstData[0]).m_nLogUID);
                // OrderBy on r[0] == "Confirmed" puts the New row first, since false sorts before
                // true. The history has exactly these two rows.
                Assert.Equal(new[] { new[] { "New", "" }, new[] { "Confirmed", "Checked" } }, rows.OrderBy(r => r[0] == "Confirmed"));
            }
        }

        [Fact]
        public void HistoryWithNoRowSelectedShowsTheNoSelectionMessage()
        {
            using (Rig rig = new Rig())
            {
                Assert.Equal("No item is selected.", rig.Message(() => rig.Get<Button>("m_btnHistory").PerformClick()));
                // With nothing selected, the button only shows the message and sends no
                // LOG_CONTACT request.
                Assert.DoesNotContain(rig.Shell.Received, r => r.m_nCommand == REQ_TYPE.LOG_CONTACT);
            }
        }
    }
}
