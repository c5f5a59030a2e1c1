/*
 * Tests for saving, renaming, applying and deleting search presets, run by driving the event
 * viewer form through Rig. Each preset dialog is handled by a Rig.OnDialog timer, which must be
 * registered before the click that opens the modal dialog, because that click returns only once
 * the dialog closes. Context menu item 0 adds a preset, item 1 renames the selected one and item 2
 * deletes one. Presets are checked both in the preset tree and in ConsoleLogQueryPreset.xml in the
 * Rig's DB folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Control;
using CommonMessageForms;
using CommonModuleLib;
using Xunit;

namespace DllEventViewMan.Tests
{
    public class PresetTests
    {
        // fills the save dialog (day offsets as combo indexes, times of today) and presses Save
        private static void Save(EventSearchPresetSaveForm f, string name, int startDays, TimeSpan start, int endDays, TimeSpan end)
        {
            Rig.Field<CustomTextBoxEx>(f, "m_txtBoxName").Text = name;
            Rig.Field<CustomComboBoxEx>(f, "m_cbBoxStartDay").SelectedIndex = startDays;
            Rig.Field<CustomComboBoxEx>(f, "m_cbBoxEndDay").SelectedIndex = endDays;
            Rig.Field<DateTimePicker>(f, "m_dtPickerStartDate").Value = DateTime.Today + start;
            Rig.Field<DateTimePicker>(f, "m_dtPickerEndDate").Value = DateTime.Today + end;
            // The form checks the input on Save and may open a OneBtnForm message on top of
            // itself, as the theory test below relies on.
            Rig.Field<CommonCustomControlLib.CustomTextButtonEx>(f, "m_btnSave").PerformClick();
        }

        private static ToolStripItemCollection Items(Rig rig) => rig.Get<ContextMenuStrip>("m_ContextMenuEventPreset").Items;

        /// <summary>
        /// Rig points EVENTVIEW_DB_PATH at DbPath before starting the form, so the form writes its
        /// presets into that folder.
        /// </summary>
        private static string PresetFile(Rig rig) => Path.Combine(rig.DbPath, "ConsoleLogQueryPreset.xml");

        [Fact]
        public void PresetsAreSavedModifiedAppliedAndDeletedAndTheTabConditionsSurviveARestart()
        {
            // The test creates the folder itself so three successive Rigs can share it. A Rig
            // given a dbPath does not delete it, so the finally block does.
            string db = Path.Combine(Path.GetTempPath(), "evtest-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (Rig rig = new Rig(null, db))   // the search tab's conditions are kept when the shell closes the viewer
                {
                    rig.Get<CustomTextButtonEx>("LogSearchTab").PerformClick();
                    rig.Get<MenuComponent>("m_LiveSideMenu").CustomDeviceTreeview.treeView.Nodes[0].Nodes[0].Nodes[1].Checked = false;   // Lobby Desk
                    // Hiding the viewer makes the form write the search tab's conditions to
                    // ConsoleLogQueryEventViewerPreset.xml. WaitFor pumps messages for up to 15 s
                    // until that file exists.
                    rig.Shell.HideViewer();
                    Assert.True(rig.WaitFor(() => File.Exists(Path.Combine(db, "ConsoleLogQueryEventViewerPreset.xml"))));
                }
                using (Rig rig = new Rig(null, db))
                {
                    MenuComponent menu = rig.Get<MenuComponent>("m_LiveSideMenu");
                    TreeView devices = menu.CustomDeviceTreeview.treeView;
                    // The live tab keeps its own device selection, so the node unchecked on the
                    // search tab is still checked here.
                    Assert.True(devices.Nodes[0].Nodes[0].Nodes[1].Checked);   // live tab
                    rig.Get<CustomTextButtonEx>("LogSearchTab").PerformClick();
                    Assert.False(devices.Nodes[0].Nodes[0].Nodes[1].Checked);   // search tab, as left
                    Assert.True(devices.Nodes[0].Nodes[0].Nodes[0].Checked);
                    Assert.True(menu.ctrlGroupPaneBarEx.groupPane[menu.EVENT_EVENTPRESET_TREE_INDEX].Visible);
                    // Status 1 is stored with the preset. The second test reads it back as
                    // CONFIRM_COMPLETE after the panel is reset to 0.
                    menu.EvtSearchPanel.SetConfirmStatus(1);
                    TreeView tree = rig.Get<CustomScrollTree>("m_EventPresetTree").treeView;

                    Rig.OnDialog<EventSearchPresetSaveForm>(f => Save(f, "Confirmed", 3, TimeSpan.Zero, 0, new TimeSpan(23, 59, 59)));
                    Items(rig)[0].PerformClick();
                    Assert.Equal("Confirmed", tree.Nodes.Cast<TreeNode>().Single().Text);
                    Assert.Contains("Confirmed", File.ReadAllText(PresetFile(rig)));

                    // Renaming acts on the selected node, which stays at index 0 with its new
                    // text.
                    tree.SelectedNode = tree.Nodes[0];
                    Rig.OnDialog<EventSearchPresetSaveForm>(f => Save(f, "Confirmed 3 days", 3, TimeSpan.Zero, 0, new TimeSpan(23, 59, 59)));
                    Items(rig)[1].PerformClick();
                    Assert.Equal("Confirmed 3 days", tree.Nodes[0].Text);
                    menu.EvtSearchPanel.SetConfirmStatus(0);
                }
                using (Rig rig = new Rig(null, db))
                {
                    rig.Get<CustomTextButtonEx>("LogSearchTab").PerformClick();
                    TreeView tree = rig.Get<CustomScrollTree>("m_EventPresetTree").treeView;
                    // A fresh Rig reads the renamed preset back from the XML file.
                    Assert.Equal("Confirmed 3 days", tree.Nodes.Cast<TreeNode>().Single().Text);
                    tree.SelectedNode = tree.Nodes[0];
                    // Deleting asks for confirmation in a TwoBtnForm, and its AcceptButton
                    // confirms it.
                    Rig.OnDialog<TwoBtnForm>(f => ((Button)f.AcceptButton).PerformClick());
                    Items(rig)[2].PerformClick();
                    Assert.Empty(tree.Nodes);
                    Assert.DoesNotContain("Confirmed", File.ReadAllText(PresetFile(rig)));
                }
            }
            finally
            {
                // The using blocks sit inside the try, so every Rig is disposed before the folder
                // is removed, even when an assert fails.
                Directory.Delete(db, true);
            }
        }

        [Fact]
        public void TheFirstClickOnAPresetFillsThePanelAndSearchesWithThatPreset()
        {
            using (Rig rig = new Rig())
            {
                rig.Get<CustomTextButtonEx>("LogSearchTab").PerformClick();
                EventSearchPanel panel = rig.Get<MenuComponent>("m_LiveSideMenu").EvtSearchPanel;
                panel.SetConfirmStatus(1);
                Rig.OnDialog<EventSearchPresetSaveForm>(f => Save(f, "Confirmed", 3, TimeSpan.Zero, 0, new TimeSpan(23, 59, 59)));
                Items(rig)[0].PerformClick();
                panel.SetConfirmStatus(0);
                TreeView tree = rig.Get<CustomScrollTree>("m_EventPresetTree").treeView;
                // No node is selected yet, so the click below is the first selection of this
                // preset.
                Assert.Null(tree.SelectedNode);
                // Only requests after this count are examined, so requests sent while the form
                // starts are ignored.
                int nSent = rig.Shell.Received.Count;
                // The timer keeps ticking until a message box appears, so it is disposed below in
                // case none ever does.
                Timer noData = Rig.OnDialog<OneBtnForm>(m => m.Close());   // should the sample logs lie outside the range
                // Raise invokes the tree's protected OnNodeMouseClick by reflection, as a real
                // click would.
                Rig.Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 5, 5));
                Assert.True(rig.WaitFor(() => rig.Shell.Received.Skip(nSent).Any(r => r.m_nCommand == REQ_TYPE.REQ_PROC_LOG)));
                noData.Dispose();
                LogQuery q = (LogQuery)rig.Shell.Received.Skip(nSent).First(r => r.m_nCommand == REQ_TYPE.REQ_PROC_LOG).m_lstData[0];
                // The preset was saved with start combo index 3 at 00:00, so the query starts at
                // midnight three days before today.
                Assert.Equal(DateTime.Today.AddDays(-3), q.m_tStart);
                Assert.Equal(CONFIRM_STATUS.CONFIRM_COMPLETE, q.m_nStatus);
                Assert.Equal(CONFIRM_STATUS.CONFIRM_COMPLETE, panel.GetStatus);

                // Delete from the menu of a right-clicked preset that is not the selected one deletes the right-clicked one
                Rig.OnDialog<EventSearchPresetSaveForm>(f => Save(f, "Yesterday on", 1, TimeSpan.Zero, 0, new TimeSpan(23, 59, 59)));
                Items(rig)[0].PerformClick();
                tree.SelectedNode = tree.Nodes[0];
                // A right-click on node 1 while node 0 stays selected, so the delete below must
                // act on node 1.
                Rig.Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes[1], MouseButtons.Right, 1, 5, 5));
                Rig.OnDialog<TwoBtnForm>(f => ((Button)f.AcceptButton).PerformClick());
                Items(rig)[2].PerformClick();
                Assert.Equal("Confirmed", tree.Nodes.Cast<TreeNode>().Single().Text);
                Assert.DoesNotContain("Yesterday on", File.ReadAllText(PresetFile(rig)));
            }
        }

        [Theory]
        [InlineData("", 23, "IDS_CMS_MSG_EMPTY_PRESET_NAME")]
        [InlineData("Night", 1, "IDS_CMS_TIMELIMIT")]
        public void AnEmptyNameOrAStartAfterTheEndShowsItsMessageAndSavesNothing(string name, int endHour, string message)
        {
            using (Rig rig = new Rig())
            {
                rig.Get<CustomTextButtonEx>("LogSearchTab").PerformClick();
                string shown = null;
                Rig.OnDialog<EventSearchPresetSaveForm>(f =>
                {
                    // This handler is registered inside the save dialog's handler and before Save,
                    // because the message box runs modally within Save's click. After accepting
                    // the message, the handler closes the save form so the menu click returns.
                    Rig.OnDialog<OneBtnForm>(m => { shown = m.MessageText; ((Button)m.AcceptButton).PerformClick(); f.Close(); });
                    // Both cases use day offset 0 and a start at 12:00. "Night" ends at 01:00,
                    // before its start, while the empty name ends at 23:00.
                    Save(f, name, 0, new TimeSpan(12, 0, 0), 0, new TimeSpan(endHour, 0, 0));
                });
                Items(rig)[0].PerformClick();
                Assert.Equal(Language.GetInstance().GetText(message), shown);
                Assert.Empty(rig.Get<CustomScrollTree>("m_EventPresetTree").treeView.Nodes);
                // The preset file is never created when the save is rejected.
                Assert.False(File.Exists(PresetFile(rig)));
            }
        }
    }
}
