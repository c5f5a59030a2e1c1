/*
 * Tests of the search tab's query, filters and paging, run against the sample logs that the shell
 * serves. Press sends one query and returns the LogQuery the form built. Expected results are
 * computed from Shell.Data.Logs using that query's own range and types, so the asserts compare the
 * form's list and labels against an independent count. Results come in pages of 50 rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonModuleLib;
using Xunit;

namespace DllEventViewMan.Tests
{
    public class SearchTests
    {
        // presses a button and waits for the answer to the log query it sent
        private static LogQuery Press(Rig rig, string button)
        {
            int nSent = rig.Shell.Received.Count;
            rig.Get<CustomButtonEx>(button).PerformClick();
            // A new request and a re-enabled search button together mark the answer as handled.
            // The 100 ms pump then lets the list and labels update.
            Assert.True(rig.WaitFor(() => rig.Shell.Received.Count > nSent && rig.Get<CustomButtonEx>("m_btnEventSearch").Enabled), "no answer");
            rig.Pump(100);
            // Single fails when the press sent no log query or more than one.
            return (LogQuery)rig.Shell.Received.Skip(nSent).Single(r => r.m_nCommand == REQ_TYPE.REQ_PROC_LOG).m_lstData[0];
        }

        private static DataGridViewRowCollection Rows(Rig rig) => rig.Get<DataListViewEx>("m_EventSearchListView").Rows;

        /// <summary>
        /// The labels join into text such as "1 ~ 50 : 123", matching the asserts below.
        /// </summary>
        private static string Page(Rig rig) => rig.Get<Label>("m_lbListPage").Text + rig.Get<Label>("m_lbListPageTotalNumber").Text;

        /// <summary>
        /// Nodes are keyed by the string form of the unit GUID or type code and searched at every
        /// depth. Indexing with [0] throws when no node matches.
        /// </summary>
        private static TreeNode Node(CustomScrollTree tree, object key) => tree.treeView.Nodes.Find(key.ToString(), true)[0];

        [Fact]
        public void SearchShowsTheFirstFiftyMatchingLogsTheTotalAndTheCountPerType()
        {
            using (Rig rig = new Rig())
            {
                // The range set is Dec 11 to Dec 13, 2026, from 00:00:00 to 23:59:59.
                EventSearchPanel panel = rig.OpenSearchTab(11, 13);
                LogQuery q = Press(rig, "m_btnEventSearch");
                var inRange = rig.Shell.Data.Logs.Where(l => l.m_tTime >= q.m_tStart && l.m_tTime <= q.m_tEnd && q.m_lstEvtTypeInfo.Exists(t => t.m_nType == l.m_nType)).ToList();
                // More than 100 matches means the paging test over the same range has at least
                // three pages.
                Assert.True(inRange.Count > 100);
                Assert.Equal(50, Rows(rig).Count);
                Assert.Equal("1 ~ 50 : " + inRange.Count, Page(rig));
                LOG_TYPE vloss = rig.Shell.Data.TypeCodes["VLOSS"];
                CustomScrollTree types = rig.Get<MenuComponent>("m_LiveSideMenu").m_EvtTypeScrollTree;
                // A type node shows the count of non-NEW logs over all logs of that type in the
                // range, e.g. "Video Loss (3/5)".
                Assert.Equal(string.Format("Video Loss ({0}/{1})", inRange.Count(l => l.m_nType == vloss && l.m_nStatus != CONFIRM_STATUS.NEW),
                    inRange.Count(l => l.m_nType == vloss)), Node(types, vloss).Text);

                // status Confirmed, situation Normal, user admin, without one camera and one event type
                panel.SetConfirmStatus(1);
                // Keyword index 1 corresponds to m_nKeyword == 1 in the expected count below.
                panel.KeyWord.SelectedIndex = 1;
                panel.SetUserID("admin");
                Guid camera = rig.Shell.Data.Units.Find(u => u.Name == "Parking Gate").Uuid;
                Node(rig.Get<MenuComponent>("m_LiveSideMenu").CustomDeviceTreeview, camera).Checked = false;
                LOG_TYPE sensorIn = rig.Shell.Data.TypeCodes["SENSOR_IN"];
                Node(types, sensorIn).Checked = false;
                Press(rig, "m_btnEventSearch");
                int expected = inRange.Count(l => l.m_nStatus == CONFIRM_STATUS.STATUS_CONFIRM && l.m_nKeyword == 1 && l.m_strUser == "admin"
                    && l.Uuid != camera && l.m_nType != sensorIn);
                // A result below 50 fits on one page, so the row count must equal the total.
                Assert.InRange(expected, 1, 49);
                Assert.Equal(expected, Rows(rig).Count);
                Assert.Equal("1 ~ " + expected + " : " + expected, Page(rig));
            }
        }

        [Fact]
        public void OnlyTheDeviceTypeFindsTheRecorderEvents()
        {
            using (Rig rig = new Rig())
            {
                rig.OpenSearchTab(11, 14);
                string device = rig.Shell.Data.TypeCodes["ROOT_DEVICE"].ToString();
                // Only the root whose Name equals the ROOT_DEVICE code stays checked.
                foreach (TreeNode root in rig.Get<MenuComponent>("m_LiveSideMenu").m_EvtTypeScrollTree.treeView.Nodes) root.Checked = root.Name == device;
                Press(rig, "m_btnEventSearch");
                // The expected set covers all sample logs without a date filter, so the equality
                // also requires every recorder log to fall within Dec 11 to Dec 14.
                var recorderLogs = rig.Shell.Data.Logs.Where(l => rig.Shell.Data.Unit(l.Uuid) is Recorder).Select(l => l.m_nLogID).OrderBy(id => id);
                Assert.NotEmpty(recorderLogs);
                // Both sides are sorted, so the row order does not matter.
                Assert.Equal(recorderLogs, Rows(rig).Cast<DataGridViewRow>().Select(r => ((EventLogTagObj)r.Tag).LogUid).OrderBy(id => id));
            }
        }

        [Fact]
        public void NextAndPreviousShowTheNextAndPreviousFiftyUpToTheLastPage()
        {
            using (Rig rig = new Rig())
            {
                rig.OpenSearchTab(11, 13);
                Press(rig, "m_btnEventSearch");
                string totalText = rig.Get<Label>("m_lbListPageTotalNumber").Text;
                Func<string> firstRow = () => Rows(rig)[0].Cells[0].Value + "/" + Rows(rig).Count + "/" + Page(rig);
                // m_nResStartIndex is the zero-based page number, so the first "next" asks for
                // page 1.
                Assert.Equal(1u, Press(rig, "m_btRightList").m_nResStartIndex);
                Assert.Equal("51/50/51 ~ 100" + totalText, firstRow());
                Assert.Equal(2u, Press(rig, "m_btRightList").m_nResStartIndex);
                // totalText is " : N", and Substring(3) keeps N. With N = 123, the last page reads
                // "101/23/101 ~ 123 : 123".
                int last = int.Parse(totalText.Substring(3));
                Assert.Equal("101/" + (last - 100) + "/101 ~ " + last + totalText, firstRow());
                Assert.False(rig.Get<CustomButtonEx>("m_btRightList").Enabled);
                Assert.Equal(1u, Press(rig, "m_btLeftList").m_nResStartIndex);
                // Two steps back from page 2 return to page 0, where the left button is disabled.
                Assert.Equal(0u, Press(rig, "m_btLeftList").m_nResStartIndex);
                Assert.Equal("1/50/1 ~ 50" + totalText, firstRow());
                Assert.False(rig.Get<CustomButtonEx>("m_btLeftList").Enabled);
            }
        }

        [Fact]
        public void AStartAfterTheEndShowsTheTimeLimitMessageAndSendsNothing()
        {
            using (Rig rig = new Rig())
            {
                // The start day 13 is after the end day 11.
                rig.OpenSearchTab(13, 11);
                // Message registers its dialog handler before pressing the button and returns the
                // text of the box that appears.
                Assert.Equal(Language.GetInstance().GetText("IDS_CMS_TIMELIMIT"), rig.Message(() => rig.Get<CustomButtonEx>("m_btnEventSearch").PerformClick()));
                // The pump gives any log request time to arrive before the assert checks that none
                // was sent.
                rig.Pump(300);
                Assert.DoesNotContain(rig.Shell.Received, r => r.m_nCommand == REQ_TYPE.REQ_PROC_LOG);
            }
        }
    }
}
