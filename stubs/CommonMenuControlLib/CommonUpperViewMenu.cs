// Stand-in for the maker's CommonMenuControlLib library (not available): the viewer's upper menu bar with log-in/out
// and screen lock, written from how src uses it.
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;

namespace CommonMenuControlLib
{
    public class CommonUpperViewMenu : UserControl
    {
        public delegate void EventHandler(object sender, EventArgs e);

        public event EventHandler ControlEvent;
        public event EventHandler UiLockEvent;

        public Button LogOut = new Button();
        public Label Login_ID = new Label();
        private readonly Button m_btnLock = new Button();

        public bool bBroadCastRunning;
        public bool bVMMRunning;
        public object VdmProcess;

        public CommonUpperViewMenu()
        {
            LogOut.Text = Language.GetInstance().GetText("IDS_CMS_LOGIN");
            LogOut.Size = new Size(80, 26);
            LogOut.Dock = DockStyle.Right;
            LogOut.Click += (s, e) => ControlEvent?.Invoke(this, e);
            m_btnLock.Text = "Lock";
            m_btnLock.Size = new Size(60, 26);
            m_btnLock.Dock = DockStyle.Right;
            m_btnLock.Click += (s, e) => UiLockEvent?.Invoke(this, e);
            Login_ID.AutoSize = false;
            Login_ID.Width = 160;
            Login_ID.Dock = DockStyle.Right;
            Login_ID.TextAlign = ContentAlignment.MiddleRight;
            Login_ID.Visible = false;
            Controls.Add(Login_ID);
            Controls.Add(m_btnLock);
            Controls.Add(LogOut);
        }

        public void SetLogInoforImg(bool bLogin, string strName, string strPassword)
        {
            Login_ID.Text = strName;
            Login_ID.Visible = bLogin;
            LogOut.Text = Language.GetInstance().GetText(bLogin ? "IDS_CMS_LOGOUT" : "IDS_CMS_LOGIN");
        }

        public int OnEvent(EventObj EvtObj)
        {
            if (EvtObj.m_nCommand == EVENT_TYPE.ON_BTN_EVENT)
            {
                foreach (BaseObj obj in EvtObj.m_lstData)
                {
                    User user = obj as User;
                    if (user != null)
                        SetLogInoforImg(true, user.Name, user.m_strPassword);
                }
            }
            return 0;
        }
    }
}
