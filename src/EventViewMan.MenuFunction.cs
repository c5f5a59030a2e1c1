// The player screen's menu notification, which Res_ShowViewer detaches from m_xScreen.OnNotifyMenuFunction
// (XScreenCtrl.NotifyMenuFunction). The event viewer offers no menu on its player screen, so it does nothing.
using System;

namespace DllEventViewMan
{
    public partial class EventViewMan
    {
        private void m_xScreen_OnNotifyMenuFunction(object sender, EventArgs args)
        {
        }
    }
}
