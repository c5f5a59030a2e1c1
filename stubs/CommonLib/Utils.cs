// Stand-in for the maker's CommonLib library (not available): helpers (paths, INI settings, language texts,
// licence check, time and size helpers), written from how src uses them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CommonLib
{
    public static class CommUtil
    {
        // the client's data folder: EVENTVIEW_DB_PATH, default ~/.eventviewman/db; created when missing
        public static string GetDBPath()
        {
            string path = Environment.GetEnvironmentVariable("EVENTVIEW_DB_PATH");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".eventviewman", "db");
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetDBFilePathRegValue() => GetDBPath();

        public static string GetInstPathRegValue() => AppDomain.CurrentDomain.BaseDirectory;

        // registry stand-in: the value from the INI file, "No Value" when missing
        public static string GetRegValueEx(string section, string key)
        {
            string value = UI_INI_CONFIG.GetInitValue(section, key);
            return string.IsNullOrEmpty(value) ? "No Value" : value;
        }

        public static void FormLocate_MonitorCenter(Form form, Screen screen)
        {
            Rectangle area = (screen ?? Screen.PrimaryScreen).WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
        }

        public static string GetDefaultFont() => SystemFonts.DefaultFont.FontFamily.Name;

        public static Size MeasureString(string text, Font font) => TextRenderer.MeasureText(text ?? "", font);

        // whether activating the named control should show the form header as inactive
        public static bool ChangeTilteEnable(string name) => !string.IsNullOrEmpty(name);

        public static int GetMaxForwardSpeedCap(int nPlaySpeedCap) => nPlaySpeedCap & 0xFF;

        public static int GetMaxBackwardSpeedCap(int nPlaySpeedCap) => (nPlaySpeedCap >> 8) & 0xFF;

        // seconds since 1970 (UTC) as a DateTime of the given kind
        public static DateTime ConvertTimeTToDateTime(long seconds, DateTimeKind kind)
        {
            DateTime utc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
            return kind == DateTimeKind.Local ? utc.ToLocalTime() : utc;
        }
    }

    // UI settings: an INI file (UI_CONFIG.ini) in the data folder
    public static class UI_INI_CONFIG
    {
        private static readonly object s_Lock = new object();

        private static string FilePath => Path.Combine(CommUtil.GetDBPath(), "UI_CONFIG.ini");

        private static List<string> ReadLines() => File.Exists(FilePath) ? new List<string>(File.ReadAllLines(FilePath)) : new List<string>();

        // the line index of key in section, or -1; sectionEnd gets the index after the section's last line (-1: no section)
        private static int Find(List<string> lines, string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection) sectionEnd = i + 1;
                    continue;
                }
                if (!inSection) continue;
                if (line.Length > 0) sectionEnd = i + 1;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        // "" when the key is not set
        public static string GetInitValue(string section, string key)
        {
            lock (s_Lock)
            {
                List<string> lines = ReadLines();
                int i = Find(lines, section, key, out _);
                return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
            }
        }

        public static void SetIniValue(string section, string key, string value)
        {
            lock (s_Lock)
            {
                List<string> lines = ReadLines();
                int i = Find(lines, section, key, out int sectionEnd);
                string entry = key + "=" + value;
                if (i >= 0) lines[i] = entry;
                else if (sectionEnd >= 0) lines.Insert(sectionEnd, entry);
                else { lines.Add("[" + section + "]"); lines.Add(entry); }
                File.WriteAllLines(FilePath, lines);
            }
        }
    }

    public static class INI_VALUE
    {
        // [CONSOLE] USEGOPGUI=1 in the UI INI file
        public static bool CONSOLE_USEGOPGUI => UI_INI_CONFIG.GetInitValue("CONSOLE", "USEGOPGUI") == "1";
    }

    // UI texts by key, from a table file: EVENTVIEW_LANG_FILE, else Language.txt in the data folder or beside the
    // assembly; lines "KEY<TAB>text". A key with no text reads as itself.
    public class Language
    {
        private static readonly Language s_Instance = new Language();
        private Dictionary<string, string> m_dicText;

        public static Language GetInstance() => s_Instance;

        public string GetText(string key)
        {
            if (key == null) return "";
            lock (this)
            {
                if (m_dicText == null) m_dicText = Load();
            }
            return m_dicText.TryGetValue(key, out string text) ? text : key;
        }

        private static Dictionary<string, string> Load()
        {
            var dic = new Dictionary<string, string>();
            string file = Environment.GetEnvironmentVariable("EVENTVIEW_LANG_FILE");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                file = Path.Combine(CommUtil.GetDBPath(), "Language.txt");
                if (!File.Exists(file))
                    file = Path.Combine(Path.GetDirectoryName(typeof(Language).Assembly.Location) ?? "", "Language.txt");
            }
            if (!File.Exists(file)) return dic;
            foreach (string line in File.ReadAllLines(file))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) dic[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
            }
            return dic;
        }
    }

    // licence server stand-in: nothing is activated
    public static class LicenseHandler
    {
        public static bool CheckActivation(LICENSE_CAP nCap) => false;
    }

    public class LogInInfo
    {
        public string m_strAddress = "";
    }

    // reads the client's XML settings in a folder (LogInInfo.xml: <LogInInfo><Address>host</Address></LogInInfo>)
    public class XMLManager : IDisposable
    {
        private readonly string m_strPath;

        public XMLManager(string path) { m_strPath = path; }

        public LogInInfo GetLogInInfo()
        {
            LogInInfo info = new LogInInfo { m_strAddress = "localhost" };
            string file = Path.Combine(m_strPath ?? "", "LogInInfo.xml");
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlNode node = doc.SelectSingleNode("//Address");
                if (node != null) info.m_strAddress = node.InnerText.Trim();
            }
            return info;
        }

        public void Dispose() { }
    }

    public static class Win32API
    {
        public static bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint)
        {
            System.Windows.Forms.Control c = System.Windows.Forms.Control.FromHandle(hWnd);
            if (c == null) return false;
            c.SetBounds(x, y, width, height);
            if (repaint) c.Invalidate();
            return true;
        }
    }

    public static class SystemControl
    {
        // the row colour of an event: by the priority of its type in the event table
        public static Color GetEventColor(LOG_TYPE nType)
        {
            Control.EventInfo info = DataCenter.GetInstance().EvtTable.Get(nType);
            int priority = info == null ? 0 : info.m_nPriority;
            return priority >= 2 ? Color.Red : priority == 1 ? Color.DarkOrange : Color.Black;
        }

        public static string ConvertDateTimeFormat(DateTime t, DATE_FORMAT_TYPE nDate, TIME_FORMAT_TYPE nTime)
        {
            string date;
            switch (nDate)
            {
                case DATE_FORMAT_TYPE.DATE_FORMAT_MMDDYY: case DATE_FORMAT_TYPE.DATE_12: date = "MM/dd/yyyy"; break;
                case DATE_FORMAT_TYPE.DATE_22: date = "dd/MM/yyyy"; break;
                case DATE_FORMAT_TYPE.DATE_ISO: date = "yyyy-MM-dd"; break;
                default: date = "yyyy.MM.dd"; break;
            }
            string time = nTime == TIME_FORMAT_TYPE.TIME_FORMAT_AM_HHMMSS ? "HH:mm:ss" : "hh:mm:ss tt";
            return t.ToString(date + " " + time, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public static class CommonFunction
    {
        // the next digital zoom ratio: steps of 0.5 between 1 and 8
        public static float GetZoomValue(float fRatio, bool bZoomIn) => Math.Max(1.0f, Math.Min(8.0f, fRatio + (bZoomIn ? 0.5f : -0.5f)));
    }
}
