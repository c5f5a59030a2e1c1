using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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

        public void Pump(int ms) { WaitFor(() => false, ms); }

        public T Get<T>(string field) => (T)typeof(EventViewMan).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);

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
