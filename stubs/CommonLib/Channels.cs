// Stand-in for the maker's CommonLib library (not available): site units (recorders, cameras, sensors, ...) and
// configuration records, written from how src uses them. The stand-in server fills DataCenter with them.
using System;
using System.Collections.Generic;

namespace CommonLib
{
    // a unit of the site tree
    public class BaseUnit : BaseObj
    {
        public Guid ParentUuid;
        public string Name = "";
        public string Name2 = "";
        public string PeerAddress = "";
        public CHANNEL_TYPE ChannelType;
    }

    public class Site : Channels.BaseConfig
    {
    }

    public class User : Channels.BaseConfig
    {
        public string Name = "";
        public string m_strPassword = "";
    }

    public class UserGroup : Channels.BaseConfig
    {
        public string Name = "";
        // AUTHORITY_TYPE / USERGROUP_PERMISSION bits
        public long m_nPermission;
    }

    // a recorder's time zone
    public class TimeZoneInfo2
    {
        private readonly TimeZoneInfo m_TimeZone;
        public TimeZoneInfo2() : this(TimeZoneInfo.Local) { }
        public TimeZoneInfo2(TimeZoneInfo timeZone) { m_TimeZone = timeZone; }
        public TimeZoneInfo GetTimeZoneInfo() => m_TimeZone;
        public bool IsDaylightSavingTime(DateTime t) => m_TimeZone.IsDaylightSavingTime(t);
    }
}

namespace CommonLib.Channels
{
    public enum RECORDER_TYPE { RECORDER_TYPE_NONE, NONE = RECORDER_TYPE_NONE, RECORDER_TYPE_UNKNOWN, RECORDER }

    public enum CONFIGURATION_TYPE { NONE, VSM, GIS, ACCESSORYVIEW_EVENT, CLIENT_PRIVATE_DATA_CAP }

    public class BaseComponent : BaseUnit
    {
        public TimeZoneInfo2 m_TimeZone = new TimeZoneInfo2();
        public DEV_CAPABILITY Capability;
    }

    public class NetInfo
    {
        public string m_strID = "";
    }

    public class Recorder : BaseComponent
    {
        public NetInfo NetInfo = new NetInfo();

        public Recorder(Guid uuid, Guid parentUuid, RECORDER_TYPE nType)
        {
            Uuid = uuid;
            ParentUuid = parentUuid;
            ChannelType = CHANNEL_TYPE.DEVICE;
        }
    }

    public class Camera : BaseUnit
    {
        // bit 0x08: playback
        public DEV_CAPABILITY Capability;
        public Camera() { ChannelType = CHANNEL_TYPE.CAM; }
    }

    public class Sensor : BaseUnit
    {
        public List<Guid> m_lstCameraGuid = new List<Guid>();
        public Sensor() { ChannelType = CHANNEL_TYPE.SENSOR; }
    }

    public class Epos : BaseUnit
    {
        public List<Guid> m_lstCameraGuid = new List<Guid>();
        public Epos() { ChannelType = CHANNEL_TYPE.POS; }
    }

    public class Relay : BaseUnit
    {
        public Relay() { ChannelType = CHANNEL_TYPE.RELAY; }
    }

    public class ManagementServer : BaseUnit
    {
        public ManagementServer() { ChannelType = CHANNEL_TYPE.MAN_SERVER; }
    }

    // a configuration record; GetConfigList picks them by m_nConfigType
    public class BaseConfig : BaseObj
    {
        public CONFIGURATION_TYPE m_nConfigType;
    }

    public class ClientConfig : BaseConfig
    {
        public bool m_bKeepDeviceEvent;
    }

    public class GISServerInfo : BaseConfig
    {
        public string m_strLicense = "";
    }

    public class FederationSiteInfo : BaseConfig
    {
    }

    // site-wide settings
    public class SystemInfo : BaseConfig
    {
        public LANGUAGE_TYPE m_nLanguage;
        public DATE_FORMAT_TYPE m_nDateFormat;
        public TIME_FORMAT_TYPE m_nTimeFormat;
        public Dictionary<uint, string> m_dicConfirmTypeItem = new Dictionary<uint, string>();
        public bool m_bUseDocking;
        public int m_nSeqPlayPreTime = 10;
        public int m_nSeqPlayPostTime = 10;
        public int m_nDisplayOSD;
        public bool m_bViewCamName2;
        public bool m_bKeepAspectRatio;
        public int m_nEventSingleMode;
        public int m_nUseLowVideoUID;
        public int m_nFullDecChannel;
        public int m_nDeblockingChannel;
    }
}
