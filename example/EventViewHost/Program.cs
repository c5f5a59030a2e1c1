using System;
using System.Windows.Forms;
using CommonLib;
using DllEventViewMan;
using StandIn;

namespace EventViewHost
{
    /// <summary>
    /// The short host: creates the event viewer and the stand-in shell, connects them both ways and starts them,
    /// as the client shell does when it loads the plug-in.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            ShellStandIn shell = new ShellStandIn(args.Length > 0 ? args[0] : "stubs/SampleData");
            EventViewMan form = Start(shell);
            Application.Run(form);
            form.StopService();
            shell.StopService();
        }

        /// <summary>Joins the form and the shell, starts both and shows the form.</summary>
        public static EventViewMan Start(ShellStandIn shell)
        {
            EventViewMan form = new EventViewMan();
            form.AcceptInput(shell.Input);
            shell.AcceptInput(new IEventInput(form, MAN_TYPE.TILE));
            form.StartService();
            form.Show();
            shell.StartService();
            return form;
        }
    }
}
