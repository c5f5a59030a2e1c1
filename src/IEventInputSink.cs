using CommonLib;
using CommonLib.IManager;

namespace DllEventViewMan
{
    /// <summary>
    /// Description   : 기본적으로 자신을 초기화 한 Manager에 대한 Request 명령을 요청한다.
    ///                   Source File : IEventInputSink.cs
    /// Handler Type  :  1. 기본 HANDLER
    ///                 Source File : IEventInputSink.cs
    /// FileName      : IEventInputSink.cs
    /// </summary>
    public class IEventInputSink : IManInputSink
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="IEventInputSink" /> class.
        /// </summary>
        /// <param name="baseMan">The base man.</param>
        /// <param name="nDestManType">Type of the n dest man.</param>
        public IEventInputSink(IBaseMan baseMan, MAN_TYPE nDestManType)
        {
            // The sink always identifies itself as U_EVENT, and requests go to nDestManType.
            m_nManType = MAN_TYPE.U_EVENT;
            m_nDestManType = nDestManType;
            m_BaseMan = baseMan;
        }


        /// <summary>
        /// Finalizes an instance of the <see cref="IEventInputSink" /> class.
        /// </summary>
        ~IEventInputSink()
        {
        }


        /// <summary>
        /// 요청한다.
        /// </summary>
        /// <param name="ReqObj">The req obj.</param>
        /// <returns></returns>
        public override int Request(ref RequestObj ReqObj)
        {
            // The request is passed by ref so changes made by the base manager reach the caller's
            // object.
            return m_BaseMan.Request(ref ReqObj);
        }

        #endregion
    }
}
