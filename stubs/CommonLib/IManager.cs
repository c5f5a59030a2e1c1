// Stand-in for the maker's CommonLib library (not available): the manager plug-in contract, written from how src uses it.
namespace CommonLib.IManager
{
    public interface IBaseMan
    {
        int AcceptInput(IManInput input);
        int StartService();
        int StopService();
        int Request(ref RequestObj ReqObj);
        int OnResponse(RequestObj ResObj);
        int OnEvent(EventObj EvtObj);
        int OnMedia(MediaObj MedObj);
    }

    // the door into a manager: m_nManType = the manager it belongs to; calls go to m_BaseMan
    public class IManInput
    {
        public MAN_TYPE m_nManType;
        public MAN_TYPE m_nDestManType;
        public IBaseMan m_BaseMan;
        public MAN_TYPE ManType { get { return m_nManType; } }
        public virtual int Request(ref RequestObj ReqObj) => m_BaseMan.Request(ref ReqObj);
        public virtual int OnResponse(RequestObj ResObj) => m_BaseMan.OnResponse(ResObj);
        public virtual int OnEvent(EventObj EvtObj) => m_BaseMan.OnEvent(EvtObj);
        public virtual int OnMedia(MediaObj MedObj) => m_BaseMan.OnMedia(MedObj);
    }

    // holds another manager's input (m_Input); m_nDestManType = that manager's type
    public class IManInputSink
    {
        public MAN_TYPE m_nManType;
        public MAN_TYPE m_nDestManType;
        public IBaseMan m_BaseMan;
        public IManInput m_Input;
        public virtual int AcceptInput(IManInput Input) { m_Input = Input; return 0; }
        public virtual int Request(ref RequestObj ReqObj) => m_Input.Request(ref ReqObj);
        public virtual int OnEvent(EventObj EvtObj) => m_Input.OnEvent(EvtObj);
    }

    public delegate int DeleOnEvent(EventObj EvtObj);
}
