using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.IManager;
using DllEventViewMan.Properties;
using Microsoft.Win32;
using System;

namespace DllEventViewMan
{
    /// <summary>
    /// Description   : From Source IManManager Derived Source.
    /// FileName      : IEventInput.cs
    /// </summary>
    public class IEventInput : IManInput
    {
        #region Constructor


        /// <summary>
        /// 초기화.
        /// </summary>
        /// <param name="IMan">The i man.</param>
        /// <param name="nDestManType">Type of the n dest man.</param>
        public IEventInput(IBaseMan IMan, MAN_TYPE nDestManType)
        {
            m_nManType = MAN_TYPE.U_EVENT;
            m_nDestManType = nDestManType;
            m_BaseMan = IMan;
        }

        #endregion


        #region Overrides Interface Methods

        /// <summary>
        /// 매니저로부터 요청을 받는다.
        /// </summary>
        /// <param name="ResObj">The res obj.</param>
        /// <returns></returns>
        public override int OnResponse(RequestObj ResObj)
        {
            // Calls made off the window's UI thread are queued through PushMessage and return 0
            // right away; only calls on the UI thread reach the manager directly.
            if (((EventViewMan)m_BaseMan).InvokeRequired)
            {
                ((EventViewMan)m_BaseMan).PushMessage(ResObj);
                return 0;
            }
            return m_BaseMan.OnResponse(ResObj);
        }


        /// <summary>
        /// Called when [event].
        /// 이벤트 매시지.
        /// </summary>
        /// <param name="EvtObj">The evt obj.</param>
        /// <returns></returns>
        public override int OnEvent(EventObj EvtObj)
        {
            // Events follow the same rule as responses: off the UI thread they are queued, and 0
            // tells the caller nothing was handled yet.
            if (((EventViewMan)m_BaseMan).InvokeRequired)
            {
                ((EventViewMan)m_BaseMan).PushMessage(EvtObj);
                return 0;
            }
            return m_BaseMan.OnEvent(EvtObj);
        }


        /// <summary>
        /// Called when [media].
        /// </summary>
        /// <param name="MedObj">The med obj.</param>
        /// <returns></returns>
        public override int OnMedia(MediaObj MedObj)
        {
            // Media is passed on directly with no thread check, so OnMedia may run on the caller's
            // thread.
            return m_BaseMan.OnMedia(MedObj);
        }

        #endregion
    }
}
