using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using CommonMessageForms;
using CommonModuleLib;
using DllEventViewMan;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DllEventViewMan.Tests
{
    /// <summary>The form and the stand-in shell joined in-process as the example host joins them.</summary>
    public sealed class Rig : IDisposable
    {
        public readonly ShellStandIn Shell;
        public readonly EventViewMan Form;
        public readonly string DbPath;
        private readonly bool m_bOwnDb;

        /// <summary>dbPath: a DB folder to use (and keep) instead of a new temporary one, e.g. for a restart.</summary>
        public Rig(string dataFolder = null, string dbPath = null)
        {
            m_bOwnDb = dbPath == null;
            DbPath = dbPath ?? Path.Combine(Path.GetTempPath(), "evtest-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("EVENTVIEW_DB_PATH", DbPath);
            Shell = new ShellStandIn(dataFolder ?? DataDir);
            Form = EventViewHost.Program.Start(Shell);
            Assert.True(WaitFor(() => Get<bool>("m_bCheckLoginState")), "login event never arrived");
        }

        public static string DataDir
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs", "SampleData"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return Path.Combine(dir, "stubs", "SampleData");
            }
        }

        /// <summary>A copy of the sample data in a new temporary folder, each line passed through edit (null drops the line).</summary>
        public static string CopyOfData(Func<string, string> edit = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), "evdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(DataDir))
                File.WriteAllLines(Path.Combine(dir, Path.GetFileName(f)), File.ReadAllLines(f).Select(edit ?? (l => l)).Where(l => l != null));
            return dir;
        }

        /// <summary>Pumps the UI until the condition holds.</summary>
        public bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>Runs act on the next dialog of type T once its modal loop shows it; a failure closes the dialog.</summary>
        public static System.Windows.Forms.Timer OnDialog<T>(Action<T> act) where T : Form
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && !before.Contains(f));
                if (form == null) return;
                timer.Dispose();
                try { act(form); }
                catch (Exception ex) { Console.WriteLine(ex); form.Close(); }
            };
            timer.Start();
            return timer;
        }

        /// <summary>The text of the message box that act brings up (closed again), or null when none comes.</summary>
        public string Message(Action act)
        {
            string text = null;
            OnDialog<OneBtnForm>(m => { text = m.MessageText; m.Close(); });
            act();
            return WaitFor(() => text != null) ? text : null;
        }

        public void Pump(int ms) { WaitFor(() => false, ms); }

        public static T Field<T>(object obj, string field) => (T)obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

        public T Get<T>(string field) => Field<T>(Form, field);

        /// <summary>Switches to the search tab and sets the range in the side menu to the given days of Dec 2026.</summary>
        public EventSearchPanel OpenSearchTab(int startDay, int endDay)
        {
            Get<CustomTextButtonEx>("LogSearchTab").PerformClick();
            EventSearchPanel panel = Get<MenuComponent>("m_LiveSideMenu").EvtSearchPanel;
            panel.SetStartTimeCalendar(2026, 12, startDay);
            panel.SetStartTimeDateTime(0, 0, 0);
            panel.SetEndTimeCalendar(2026, 12, endDay);
            panel.SetEndTimeDateTime(23, 59, 59);
            return panel;
        }

        /// <summary>Raises a control's protected On&lt;Event&gt;, as the control does on the user's action.</summary>
        public static void Raise(Control c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        public static int RowOf(DataGridView list, string logId) =>
            list.Rows.Cast<DataGridViewRow>().First(r => ((EventLogTagObj)r.Tag).LogUid == logId).Index;

        /// <summary>Selects the rows (a click, then ctrl-clicks) and releases the button over the last.</summary>
        public static void Click(DataGridView list, MouseButtons button, params int[] rows)
        {
            list.ClearSelection();
            foreach (int row in rows) list.Rows[row].Selected = true;
            Raise(list, "OnCellMouseUp", new DataGridViewCellMouseEventArgs(0, rows.Last(), 5, 5, new MouseEventArgs(button, 1, 5, 5, 0)));
        }

        public static void DoubleClick(DataGridView list, int row)
        {
            Click(list, MouseButtons.Left, row);
            Raise(list, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, row));
        }

        /// <summary>Waits for the row of the log and clicks it.</summary>
        public void ClickRow(DataGridView list, string logId)
        {
            Assert.True(WaitFor(() => list.Rows.Cast<DataGridViewRow>().Any(r => ((EventLogTagObj)r.Tag).LogUid == logId)), "no row of " + logId);
            Click(list, MouseButtons.Left, RowOf(list, logId));
        }

        public object Call(string method, params object[] args) =>
            typeof(EventViewMan).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);

        public void Dispose()
        {
            Shell.StopService();
            Form.StopService();
            Form.Dispose();
            if (m_bOwnDb) try { Directory.Delete(DbPath, true); } catch (IOException) { }
        }
    }
}
