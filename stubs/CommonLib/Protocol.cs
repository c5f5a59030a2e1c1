// Stand-in for the maker's CommonLib library (not available): protocol data types, written from how src uses them.
using System;
using System.Collections.Generic;

namespace CommonLib
{
    public class BaseObj
    {
        public Guid Uuid;
    }

    public class RequestObj
    {
        public REQ_TYPE m_nCommand;
        public SUB_REQ_TYPE m_nSubCommand;
        public int m_nParam;
        public Guid m_nNodeUuid;
        public RES_CODE m_nResCode;
        public uint m_nScreenID;
        public List<BaseObj> m_lstData = new List<BaseObj>();
        public List<MAN_TYPE> m_lstRequestor = new List<MAN_TYPE>();

        public RequestObj() { }
        public RequestObj(REQ_TYPE nCommand) { m_nCommand = nCommand; }

        public void PushRequestor(MAN_TYPE nManType) { m_lstRequestor.Add(nManType); }
    }

    public class EventObj
    {
        public EVENT_TYPE m_nCommand;
        public SUB_EVENT_TYPE m_nSubCommand;
        public Guid m_ParentUuid;
        public Guid m_Uuid;
        public List<BaseObj> m_lstData = new List<BaseObj>();
    }

    public class MediaObj
    {
    }
}
