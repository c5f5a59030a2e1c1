// Stand-in for the client shell's TILE manager and the VMS server behind it (not available): the loader of the
// server's data folder (stubs/SampleData: tab-separated files, '#' comment lines, a header line) and the filling of
// DataCenter with it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;

namespace StandIn
{
    public class Recording
    {
        public Guid m_CamUuid;
        public DateTime m_tStart;
        public DateTime m_tEnd;
        public int m_nTrackID;
    }

    public class SiteData
    {
        public List<BaseUnit> Units = new List<BaseUnit>();
        public Dictionary<Guid, List<Guid>> LinkedCameras = new Dictionary<Guid, List<Guid>>();
        // a recorder's play speed capability (TileStatus.m_nPlaySpeedCapV2)
        public Dictionary<Guid, int> SpeedCaps = new Dictionary<Guid, int>();
        public List<EventInfo> EventTypes = new List<EventInfo>();
        public Dictionary<string, LOG_TYPE> TypeCodes = new Dictionary<string, LOG_TYPE>();
        public List<User> Users = new List<User>();
        public List<UserGroup> Accessory = new List<UserGroup>();
        public Dictionary<string, UserGroup> GroupOfUser = new Dictionary<string, UserGroup>();
        public SystemInfo SysInfo = new SystemInfo();
        public List<Log> Logs = new List<Log>();
        public List<Log> LiveLogs = new List<Log>();
        public List<Recording> Recordings = new List<Recording>();
        public int MaxSearchDays = 31;
        public bool KeepDeviceEvent;
        public Guid ManagerUuid;

        private readonly Dictionary<string, Guid> m_dicKey = new Dictionary<string, Guid>();

        public SiteData(string folder)
        {
            foreach (var r in Read(folder, "Units.tsv")) m_dicKey[r["key"]] = Guid.Parse(r["uuid"]);
            foreach (var r in Read(folder, "Units.tsv")) Units.Add(MakeUnit(r));
            ManagerUuid = Units.OfType<ManagementServer>().Select(u => u.Uuid).FirstOrDefault();

            foreach (var r in Read(folder, "EventTable.tsv"))
            {
                var info = new EventInfo { m_nLogType = ParseType(r["type"]), m_strName = r["name"], m_strDescription = r["description"],
                    m_nUnitType = (UNIT_TYPE)typeof(UNIT_TYPE).GetField(r["unit"]).GetValue(null),
                    m_nPriority = int.Parse(r["priority"]), m_bEventAction = r["action"] == "1", m_bDisplay = r["display"] != "0" };
                EventTypes.Add(info);
                TypeCodes[r["code"]] = info.m_nLogType;
            }

            var groups = new Dictionary<string, UserGroup>();
            foreach (var r in Read(folder, "UserGroups.tsv"))
            {
                long bits = 0;
                foreach (var f in typeof(AUTHORITY_TYPE).GetFields())
                    if (r["permissions"] == "ALL" || r["permissions"].Split('|').Contains(f.Name)) bits |= (long)f.GetValue(null);
                groups[r["name"]] = new UserGroup { Name = r["name"], m_nPermission = bits };
                if (r.TryGetValue("accessory", out string acc) && acc != "")
                    Accessory.Add(new UserGroup { Name = r["name"], m_nConfigType = CONFIGURATION_TYPE.ACCESSORYVIEW_EVENT,
                        m_nPermission = acc.Split('|').Sum(n => (long)Enum.Parse(typeof(USERGROUP_PERMISSION), n)) });
            }
            foreach (var r in Read(folder, "Users.tsv"))
            {
                Users.Add(new User { Name = r["name"], m_strPassword = r["password"] });
                GroupOfUser[r["name"]] = groups[r["group"]];
            }

            foreach (var r in Read(folder, "SystemInfo.tsv"))
            {
                var f = typeof(SystemInfo).GetField(r["field"]);
                string v = r["value"];
                if (f.FieldType == typeof(Dictionary<uint, string>))
                    foreach (var item in v.Split(';').Select(s => s.Split('=')))
                        SysInfo.m_dicConfirmTypeItem[uint.Parse(item[0])] = item[1];
                else
                    f.SetValue(SysInfo, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, v) : Convert.ChangeType(v, f.FieldType, CultureInfo.InvariantCulture));
            }

            foreach (var r in Read(folder, "Settings.tsv"))
            {
                if (r["setting"] == "MaxSearchDays") MaxSearchDays = int.Parse(r["value"]);
                else if (r["setting"] == "KeepDeviceEvent") KeepDeviceEvent = bool.Parse(r["value"]);
            }

            foreach (var r in Read(folder, "Logs.tsv"))
                (r["live"] == "1" ? LiveLogs : Logs).Add(MakeLog(r));

            foreach (var r in Read(folder, "Recordings.tsv"))
                Recordings.Add(new Recording { m_CamUuid = m_dicKey[r["camera"]], m_tStart = Time(r["start"]), m_tEnd = Time(r["end"]),
                    m_nTrackID = int.Parse(r["track"]) });
        }

        // What the real client holds once it has signed in: the site's units (all assigned to this client), the event
        // table, the settings and the signed-in user's group.
        public void FillDataCenter(UserGroup group)
        {
            DataCenter dc = DataCenter.GetInstance();
            dc.m_lstChannel.Clear();
            dc.m_lstChannel.AddRange(Units);
            dc.EvtTable.m_lstEventInfo.Clear();
            EventTypes.ForEach(dc.EvtTable.Add);
            dc.SysInfo = SysInfo;
            var site = new BaseConfig { Uuid = Guid.NewGuid(), m_nConfigType = CONFIGURATION_TYPE.VSM };
            dc.m_lstConfig.Clear();
            dc.m_lstConfig.Add(site);
            dc.m_lstConfig.Add(new ClientConfig { m_nConfigType = CONFIGURATION_TYPE.CLIENT_PRIVATE_DATA_CAP, m_bKeepDeviceEvent = KeepDeviceEvent });
            dc.m_lstConfig.AddRange(Accessory);
            var table = new SiteTable { Uuid = site.Uuid };
            table.List.AddRange(Units.Select(u => new SiteTable.ChannelNode { m_Uuid = u.Uuid }));
            dc.m_lstSiteTable.Clear();
            dc.m_lstSiteTable.Add(table);
            dc.m_CurrentUserGroup = group;
        }

        public BaseUnit Unit(Guid uuid) => Units.Find(u => u.Uuid == uuid);

        public EventInfo EventType(LOG_TYPE type) => EventTypes.Find(e => e.m_nLogType == type);

        // the recorder a unit's media and events belong to
        public Guid DeviceOf(Guid uuid)
        {
            BaseUnit u = Unit(uuid);
            return u == null || u is Recorder || u is ManagementServer ? uuid : u.ParentUuid;
        }

        public static uint TimeT(DateTime t) => (uint)(t.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

        private BaseUnit MakeUnit(Dictionary<string, string> r)
        {
            Guid uuid = m_dicKey[r["key"]];
            Guid parent = r["parent"] == "" ? Guid.Empty : m_dicKey[r["parent"]];
            var cap = (DEV_CAPABILITY)Convert.ToInt32(r["capability"], r["capability"].StartsWith("0x") ? 16 : 10);
            List<Guid> links = r["linked"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(k => m_dicKey[k]).ToList();
            LinkedCameras[uuid] = links;
            if (r["speedcap"] != "") SpeedCaps[uuid] = Convert.ToInt32(r["speedcap"], r["speedcap"].StartsWith("0x") ? 16 : 10);
            BaseUnit u;
            switch (r["type"])
            {
                case "ManagementServer": u = new ManagementServer(); break;
                case "Recorder": u = new Recorder(uuid, parent, RECORDER_TYPE.RECORDER) { Capability = cap }; break;
                case "Camera": u = new Camera { Capability = cap }; break;
                case "Sensor": case "AlarmIn": u = new Sensor { m_lstCameraGuid = links }; break;
                case "Relay": u = new Relay(); break;
                case "Pos": u = new Epos { m_lstCameraGuid = links }; break;
                default: throw new InvalidDataException("Units.tsv: unknown unit type " + r["type"]);
            }
            u.Uuid = uuid;
            u.ParentUuid = parent;
            u.Name = u.Name2 = r["name"];
            u.PeerAddress = r["address"];
            return u;
        }

        private Log MakeLog(Dictionary<string, string> r)
        {
            Guid unit = r["unit"] == "" ? ManagerUuid : m_dicKey[r["unit"]];
            DateTime t = Time(r["time"]);
            uint keyword = r["keyword"] == "" ? 0 : uint.Parse(r["keyword"]);
            return new Log
            {
                m_nLogID = r["id"], m_nType = TypeCodes[r["type"]], Uuid = unit, m_DeviceUuid = DeviceOf(unit),
                m_tTime = t, m_tLocalTime = t, m_nDeviceTime = TimeT(t),
                m_nStatus = r["status"] == "Confirmed" ? CONFIRM_STATUS.STATUS_CONFIRM : r["status"] == "New" ? CONFIRM_STATUS.NEW : CONFIRM_STATUS.CONFIRM_STATUS_LOG,
                m_strUser = r["user"], m_nKeyword = keyword, m_strKeyword = keyword == 0 ? "" : keyword.ToString(),
                m_tConfirmTime = r["confirm_time"] == "" ? default(DateTime) : Time(r["confirm_time"]), m_strDescription = r["description"]
            };
        }

        // a number (0x.. or decimal) or a named value of CommonLib, e.g. LOG_TYPE.LOG_ROOT_USER or CameraEvent.LOG_CAMERA_VIDEOLOST
        private static LOG_TYPE ParseType(string s)
        {
            if (s.StartsWith("0x")) return Convert.ToInt32(s, 16);
            if (int.TryParse(s, out int n)) return n;
            string[] name = s.Split('.');
            return (LOG_TYPE)typeof(LOG_TYPE).Assembly.GetType("CommonLib." + name[0]).GetField(name[1]).GetValue(null);
        }

        private static DateTime Time(string s) => DateTime.ParseExact(s, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        private static IEnumerable<Dictionary<string, string>> Read(string folder, string file)
        {
            string[] header = null;
            foreach (string line in File.ReadAllLines(Path.Combine(folder, file)))
            {
                if (line.StartsWith("#") || line.Trim() == "") continue;
                string[] cells = line.Split('\t');
                if (header == null) { header = cells; continue; }
                var row = new Dictionary<string, string>();
                for (int i = 0; i < header.Length; i++) row[header[i]] = i < cells.Length ? cells[i] : "";
                yield return row;
            }
        }
    }
}
