/*
 * Drives the event-log backup dialog from the search tab and checks the requests the shell
 * receives and the CSV file written. Backup registers an act callback with Rig.OnDialog before
 * clicking the backup button, so the test body runs inside the open dialog. Backup then asserts
 * that the callback ran. ChooseFile fills the file picker the same way: its handler is registered
 * before the location button is clicked. Batches counts the REQ_GET_EVENT requests the shell has
 * received, and the tests read that count as the number of fetched pages. The tests cover a run
 * stopped part-way and then completed, a stop before any answer, a missing path and a day with no
 * logs.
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
using ReportLib;
using Xunit;

namespace DllEventViewMan.Tests
{
    public class BackupTests
    {
        // a copy of the sample data with 3000 more logs, one each 20 s from 19 Dec 2026 22:00: those of 20 Dec are 360..2999
        private static string DataWithManyLogs()
        {
            string dir = Rig.CopyOfData();
            // The kinds rotate by i % 3, so the 2640 logs of 20 Dec (i = 360..2999) split into 880
            // of each type. i = 360 is 19 Dec 22:00 plus 7200 s, which is 20 Dec 00:00. The last
            // log, i = 2999, falls at 20 Dec 16:39:40. The placeholders are {0} the log id (200000
            // + i), {1} the timestamp and {2} the generated text.
            string[] kinds = { "{0}\tMOTION\tC11\t{1}\tNew\t\t\t\t{2}\t", "{0}\tSENSOR_IN\tS1\t{1}\tConfirmed\tguard\t1\t{1}\t{2}\t", "{0}\tVLOSS\tC22\t{1}\tLog\t\t\t\t{2}\t" };
            File.AppendAllLines(Path.Combine(dir, "Logs.tsv"), Enumerable.Range(0, 3000).Select(i => string.Format(kinds[i % 3],
                200000 + i, new DateTime(2026, 12, 19, 22, 0, 0).AddSeconds(i * 20).ToString("yyyy-MM-dd HH:mm:ss"), "Generated log " + i)));
            return dir;
        }

        private static void Click(Form dlg, string button) => Rig.Field<Button>(dlg, button).PerformClick();

        // the search tab with the range set to one day; the backup button opens the dialog, act runs in it and closes it
        private static void Backup(Rig rig, int day, Action<EventLogBackup> act)
        {
            rig.OpenSearchTab(day, day);
            bool bDone = false;
            // The handler must be in place before the click, because the click is what shows the
            // dialog. bDone lets Backup fail when the dialog never appeared or the callback never
            // finished.
            Rig.OnDialog<EventLogBackup>(dlg => { act(dlg); bDone = true; dlg.Close(); });
            rig.Get<CustomButtonEx>("m_btnEventLogBackup").PerformClick();
            Assert.True(bDone);
        }

        // the folder button opens the file picker: type the name, Open
        private static void ChooseFile(EventLogBackup dlg, string csv)
        {
            Rig.OnDialog<Form>(fd =>
            {
                // The name box is the combo box that is still empty when the picker opens.
                fd.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = csv;
                fd.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
            Click(dlg, "m_btnSelectBackupFileLocation");
            Assert.Equal(csv, Rig.Field<Control>(dlg, "m_txtBoxBackupFileLocation").Text);
        }

        private static string Progress(EventLogBackup dlg) => Rig.Field<Label>(dlg, "m_lblProgressPercent").Text;

        private static int Batches(Rig rig) => rig.Shell.Received.Count(r => r.m_nCommand == REQ_TYPE.REQ_GET_EVENT);

        [Fact]
        public void BackupWritesEveryMatchingLogInBatchesOf500StopsOnStopAndShowsTheReport()
        {
            string data = DataWithManyLogs(), csv = Path.Combine(data, "backup.csv");
            using (Rig rig = new Rig(data))
                Backup(rig, 20, dlg =>
                {
                    ChooseFile(dlg, csv);
                    // Stop, pressed as the first batch shows its progress, confirmed: no further batch, the file stays short
                    Label progress = Rig.Field<Label>(dlg, "m_lblProgressPercent");
                    EventHandler stop = null;
                    // This handler ignores the blank and "0.00%" texts, so it acts only once a
                    // first batch has moved the progress on. It unhooks itself, so it acts a
                    // single time.
                    progress.TextChanged += stop = (s, e) =>
                    {
                        if (progress.Text == "" || progress.Text == "0.00%") return;
                        progress.TextChanged -= stop;
                        Action ok = () => ((Button)Application.OpenForms.OfType<TwoBtnForm>().Last(f => f.Visible).AcceptButton).PerformClick();
                        // Both steps are posted rather than run inside TextChanged. The accept
                        // press is queued before Stop is clicked, so it is already waiting when
                        // Stop's confirmation box appears and presses that box's accept button.
                        dlg.BeginInvoke(() => { dlg.BeginInvoke(ok); Click(dlg, "m_btnBackupStop"); });
                    };
                    Click(dlg, "m_btnBackup");
                    Assert.True(rig.WaitFor(() => !dlg.m_bBackupStart));
                    // Pumping for 1.5 s lets any batch already in flight arrive before the counts
                    // are checked.
                    rig.Pump(1500);
                    Assert.Equal("0.00%", Progress(dlg));
                    Assert.InRange(Batches(rig), 2, 5);
                    // At least the header plus one 500-row batch must be written, but fewer lines
                    // than the full 2641 (header plus 2640 rows).
                    Assert.InRange(File.ReadAllLines(csv).Length, 501, 2500);

                    // once the dialog shows the run complete (the report button comes on), the run no longer counts as
                    // running, so closing the dialog then asks for no stop and sends none
                    Control reportButton = Rig.Field<Control>(dlg, "m_btnReport");
                    // This starts as true, so the assertion also fails when the report button
                    // never turns on.
                    bool bRunningWhenDone = true;
                    reportButton.EnabledChanged += (s, e) => { if (reportButton.Enabled) bRunningWhenDone = dlg.m_bBackupStart; };
                    // Counting from here keeps the stopped run's requests out of the second run's
                    // check.
                    int nBefore = rig.Shell.Received.Count;
                    Click(dlg, "m_btnBackup");
                    Assert.True(rig.WaitFor(() => !dlg.m_bBackupStart, 30000));
                    Assert.False(bRunningWhenDone);
                    // 2640 logs in pages of 500 need 6 requests (5 full pages and one of 140).
                    // Their start indexes are 0..5, which are page numbers, not row offsets.
                    Assert.Equal(Enumerable.Range(0, 6), rig.Shell.Received.Skip(nBefore).Where(r => r.m_nCommand == REQ_TYPE.REQ_GET_EVENT)
                        .Select(r => (LogQuery)r.m_lstData[0]).Select(q => { Assert.Equal(500u, q.m_nResCount); return (int)q.m_nResStartIndex; }));
                    Assert.Equal("100.00%", Progress(dlg));
                    // Single also proves that exactly one message box is left open: the completion
                    // notice.
                    TwoBtnForm done = Application.OpenForms.OfType<TwoBtnForm>().Single(f => f.Visible);
                    Assert.Contains(csv, done.MessageText);
                    done.Close();

                    // header and one numbered row per log of 20 Dec (the status action column holds the generated text)
                    string[][] rows = File.ReadAllLines(csv).Select(l => l.Split('\t')).ToArray();
                    Assert.Equal(Language.GetInstance().GetText("IDS_CMS_NO"), rows[0][0]);
                    Assert.All(rows, r => Assert.Equal(13, r.Length));
                    Assert.Equal(Enumerable.Range(1, 2640).Select(n => n.ToString()), rows.Skip(1).Select(r => r[0]));
                    // Both sides are sorted because the order of the rows in the file is not
                    // asserted. Column 10 carries the generated text.
                    Assert.Equal(Enumerable.Range(360, 2640).Select(i => "Generated log " + i).OrderBy(s => s), rows.Skip(1).Select(r => r[10]).OrderBy(s => s));

                    // View report: the summary with the total and the count per type
                    string[] report = null;
                    // Each grid row is flattened to "name=value" so the report can be checked with
                    // Contains. The form is closed so the click below returns.
                    Rig.OnDialog<SummaryReportForm>(f => { report = Rig.Field<DataGridView>(f, "m_Grid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray(); f.Close(); });
                    Click(dlg, "m_btnReport");
                    Assert.Contains("m_nTotal=2640", report);
                    // The report names each type by its code from TypeCodes, not by its text: 880
                    // MOTION logs, from the i % 3 rotation.
                    Assert.Contains(rig.Shell.Data.TypeCodes["MOTION"] + "=880", report);
                    Assert.Contains(rig.Shell.Data.TypeCodes["SENSOR_IN"] + "=880", report);
                });
            Directory.Delete(data, true);
        }

        [Fact]
        public void AStopBeforeTheFirstBatchAnswerWritesNoFile()
        {
            string csv = Path.Combine(Path.GetTempPath(), "evstop-" + Guid.NewGuid().ToString("N") + ".csv");
            using (Rig rig = new Rig())
                Backup(rig, 13, dlg =>
                {
                    ChooseFile(dlg, csv);
                    lock (Rig.Field<object>(rig.Shell, "m_Lock"))   // the server answers no request until Stop is confirmed
                    {
                        Click(dlg, "m_btnBackup");
                        Rig.OnDialog<TwoBtnForm>(f => ((Button)f.AcceptButton).PerformClick());
                        Click(dlg, "m_btnBackupStop");
                        // The run counts as stopped as soon as Stop is confirmed, even though the
                        // lock still holds back the first answer.
                        Assert.False(dlg.m_bBackupStart);
                    }
                    // Once the lock is released, the single request sent before the stop gets
                    // through. The pump then confirms that no second batch follows, and the file
                    // is never created because no batch was written.
                    Assert.True(rig.WaitFor(() => Batches(rig) == 1));
                    rig.Pump(1500);
                    Assert.Equal(1, Batches(rig));
                    Assert.False(File.Exists(csv));
                });
        }

        [Fact]
        public void BackupWithoutAPathWarnsAndSendsNothing()
        {
            using (Rig rig = new Rig())
                Backup(rig, 12, dlg =>
                {
                    // Message returns the text of the box the action shows. With no path chosen,
                    // the dialog sends no request at all.
                    Assert.Equal(Language.GetInstance().GetText("IDS_CMS_BACKUP_FILE_PATH_CHECK"), rig.Message(() => Click(dlg, "m_btnBackup")));
                    Assert.Equal(0, Batches(rig));
                });
        }

        [Fact]
        public void BackupOfConditionsThatMatchNoLogShowsTheNoDataMessage()
        {
            string csv = Path.Combine(Path.GetTempPath(), "evnodata-" + Guid.NewGuid().ToString("N") + ".csv");
            using (Rig rig = new Rig())
                Backup(rig, 25, dlg =>
                {
                    ChooseFile(dlg, csv);
                    Assert.Equal(Language.GetInstance().GetText("IDS_CMS_NODATA"), rig.Message(() => Click(dlg, "m_btnBackup")));
                    // One page is asked for. When it matches nothing, the dialog shows the no-data
                    // text and creates no file.
                    Assert.Equal(1, Batches(rig));
                    Assert.False(File.Exists(csv));
                });
        }
    }
}
