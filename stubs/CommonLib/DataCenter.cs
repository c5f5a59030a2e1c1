// Stand-in for the maker's CommonLib library (not available): DataCenter, the client's store of site data, and the
// site-data records that travel with it. The stand-in server fills the store; src reads it.
using System;
using System.Collections.Generic;
using CommonLib.Channels;
using CommonLib.Control;

namespace CommonLib
{
    public class DataCenter
    {
        private static readonly DataCenter s_Instance = new DataCenter();
        public static DataCenter GetInstance() => s_Instance;

        public List<BaseUnit> m_lstChannel = new List<BaseUnit>();
        public List<BaseConfig> m_lstConfig = new List<BaseConfig>();
        public List<SiteTable> m_lstSiteTable = new List<SiteTable>();
        public EventTable EvtTable = new EventTable();
        public SystemInfo SysInfo = new SystemInfo();
        public UserGroup m_CurrentUserGroup;

        public BaseUnit GetChannel(Guid uuid) => m_lstChannel.Find(u => u.Uuid == uuid);

        public List<BaseUnit> GetChannelList(CHANNEL_TYPE nType) => m_lstChannel.FindAll(u => (u.ChannelType & nType) != 0);

        public List<BaseUnit> GetChannelsByParentUuid(Guid parentUuid) => m_lstChannel.FindAll(u => u.ParentUuid == parentUuid);

        public void GetSubChannels(Guid parentUuid, ref List<BaseUnit> lstOut)
        {
            foreach (BaseUnit u in GetChannelsByParentUuid(parentUuid))
            {
                lstOut.Add(u);
                GetSubChannels(u.Uuid, ref lstOut);
            }
        }

        public Guid GetParentUuid(Guid uuid)
        {
            BaseUnit u = GetChannel(uuid);
            return u == null ? Guid.Empty : u.ParentUuid;
        }

        // the nearest ancestor of the unit whose channel type is one of nType
        public BaseUnit FindParentChannel(Guid uuid, CHANNEL_TYPE nType)
        {
            BaseUnit u = GetChannel(uuid);
            while (u != null)
            {
                u = GetChannel(u.ParentUuid);
                if (u != null && (u.ChannelType & nType) != 0) return u;
            }
            return null;
        }

        public List<BaseConfig> GetConfigList(CONFIGURATION_TYPE nType) => m_lstConfig.FindAll(c => c.m_nConfigType == nType);

        public bool IsFederated() => m_lstConfig.Exists(c => c is FederationSiteInfo);

        public BaseConfig GetFederationUnit(Guid uuid) => m_lstConfig.Find(c => c is FederationSiteInfo && c.Uuid == uuid);

        public SiteTable GetSiteTable(Guid uuid) => m_lstSiteTable.Find(s => s.Uuid == uuid);

        // what the signed-in user's group may do with the unit's events (from its permission bits)
        public USER_CAP FindParentUserPermission(Guid uuid)
        {
            USER_CAP cap = USER_CAP.NONE;
            if (m_CurrentUserGroup == null) return cap;
            long nPermission = m_CurrentUserGroup.m_nPermission;
            if ((nPermission & AUTHORITY_TYPE.CONTROL_EVENT_VIEWER) != 0) cap |= USER_CAP.EVENT_CONFIRM;
            if ((nPermission & AUTHORITY_TYPE.CONTROL_INSTANTREPLAY) != 0) cap |= USER_CAP.PLAY_EVENT;
            return cap;
        }

        public bool CheckUserPermission(Guid uuid, USER_CAP nCap) => (FindParentUserPermission(uuid) & nCap) == nCap;
    }

    // the channels assigned to a site (a VSM configuration)
    public class SiteTable : BaseObj
    {
        public class ChannelNode
        {
            public Guid m_Uuid;
        }

        public List<ChannelNode> List = new List<ChannelNode>();
    }

    // a change of the channels assigned to the site
    public class SiteTableInfo : BaseObj
    {
        public enum OPERATION { ADD, REMOVE, UPDATE }

        public class ChannelAssignInfo
        {
            public Guid ChannelNodeGuid;
        }

        public OPERATION Operation;
        public List<ChannelAssignInfo> ChannelNodeList = new List<ChannelAssignInfo>();
    }

    // the devices moved to another media gateway
    public class ChangeMediagatewayInfo : BaseObj
    {
        public class DeviceInfo
        {
            public Guid m_DeviceUuid;
        }

        public List<DeviceInfo> ltDevice = new List<DeviceInfo>();
    }

    // what an event triggers; CameraAction lists a camera to show
    public class EventActionTable : BaseObj
    {
        public class EventAction
        {
            public Guid m_Uuid;
        }

        public class CameraAction : EventAction
        {
            // 1 or 2: shown in the instant viewer
            public int m_bInstantViewer;
        }

        public List<EventAction> m_lstAction = new List<EventAction>();
    }

    // a recording search: the query (camera, time range, kinds) and its answer (calendar days, recorded segments)
    public class SearchTime : BaseObj
    {
        public class Record
        {
            public SYSTEM_TIME m_tStart;
            public SYSTEM_TIME m_tEnd;
            public int m_nTrackID;
        }

        public SYSTEM_TIME m_tStart;
        public SYSTEM_TIME m_tEnd;
        public int m_nTrackID;
        public STREAM_TYPE m_nStreamType;
        public RECORD_TYPE m_nRecType;
        public IV_EVENT_TYPE m_nIVEvtType;
        public List<Guid> m_lstCamUuid = new List<Guid>();
        public List<Record> m_lstRecData = new List<Record>();
        // m_aCalendar[day - 1] == 1: that day of the month has recordings
        public int[] m_aCalendar = new int[31];
    }
}
