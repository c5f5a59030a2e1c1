// Stand-in for the maker's CommonCustomControlLib library (not available): the borderless framed forms, written from how src uses them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.IManager;

namespace CommonCustomControlLib
{
    // A borderless form with a header panel (title, caption buttons; drag to move) and a body panel.
    public class CustomForm : Form
    {
        public Panel FormHeader = new Panel { Location = new Point(0, 0), Size = new Size(300, 30), BackColor = Color.FromArgb(45, 45, 48) };
        public Panel FormBody = new Panel { Location = new Point(0, 30), Size = new Size(300, 270), BackColor = Color.FromArgb(64, 64, 64) };
        public CustomButtonEx CloseButton = new CustomButtonEx { Location = new Point(274, 3), Size = new Size(24, 24), Text = "x" };
        public CustomButtonEx MaximizeButton = new CustomButtonEx { Location = new Point(250, 3), Size = new Size(24, 24), Text = "□" };
        public CustomButtonEx RestoreButton = new CustomButtonEx { Location = new Point(250, 3), Size = new Size(24, 24), Text = "❐", Visible = false };
        public CustomButtonEx MinimizeButton = new CustomButtonEx { Location = new Point(226, 3), Size = new Size(24, 24), Text = "_" };
        public bool Resizable = true;
        Point m_ptDrag;

        public CustomForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            FormHeader.Controls.AddRange(new Control[] { CloseButton, MaximizeButton, RestoreButton, MinimizeButton });
            foreach (Control c in FormHeader.Controls) c.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(FormBody);
            Controls.Add(FormHeader);
            CloseButton.Click += (s, e) => Close();
            MaximizeButton.Click += (s, e) => WindowState = FormWindowState.Maximized;
            RestoreButton.Click += (s, e) => WindowState = FormWindowState.Normal;
            MinimizeButton.Click += (s, e) => WindowState = FormWindowState.Minimized;
            FormHeader.MouseDown += (s, e) => m_ptDrag = e.Location;
            FormHeader.MouseMove += (s, e) => { if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal) Location = new Point(Location.X + e.X - m_ptDrag.X, Location.Y + e.Y - m_ptDrag.Y); };
            FormHeader.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, Text, Font, new Point(8, 8), Color.White);
            TextChanged += (s, e) => FormHeader.Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // the header spans the width and the body fills the rest, as the forms' Designers lay them out
            FormHeader.Width = ClientSize.Width;
            FormBody.Size = new Size(ClientSize.Width, ClientSize.Height - FormBody.Top);
            bool max = WindowState == FormWindowState.Maximized;
            MaximizeButton.Visible = Resizable && !max;
            RestoreButton.Visible = Resizable && max;
        }

        public Image CloseButtonImageSet { get { return CloseButton.BackgroundImage; } set { CloseButton.BackgroundImage = value; } }
        public Image MaximizeButtonImageSet { get { return MaximizeButton.BackgroundImage; } set { MaximizeButton.BackgroundImage = value; } }
        public Image RestoreButtonImageSet { get { return RestoreButton.BackgroundImage; } set { RestoreButton.BackgroundImage = value; } }
        public Image MinimizeButtonImageSet { get { return MinimizeButton.BackgroundImage; } set { MinimizeButton.BackgroundImage = value; } }
    }

    // The framed form that is also a manager (IBaseMan): it keeps the inputs of the managers it talks to,
    // routes requests to them, and delivers queued responses/events on the UI thread.
    public class DockingCustomForm : CustomForm, IBaseMan
    {
        public List<IManInput> m_lstInput = new List<IManInput>();
        public List<IManInputSink> m_lstInputSink = new List<IManInputSink>();
        public SERVICE_STATUS m_nStatus;
        public bool IsClosed;
        public bool SizeChangeMode { get { return Resizable; } set { Resizable = value; } }
        readonly Queue<object> m_queMsg = new Queue<object>();
        readonly AutoResetEvent m_evtMsg = new AutoResetEvent(false);
        Thread m_thMsg;
        volatile bool m_bMsgRun;

        public virtual int AcceptInput(IManInput input) { lock (m_lstInput) m_lstInput.Add(input); return 0; }
        public virtual int StartService() { m_nStatus = SERVICE_STATUS.START; return 0; }
        public virtual int StopService() { m_nStatus = SERVICE_STATUS.STOP; return 0; }
        public virtual int Request(ref RequestObj ReqObj) { return RequestEx(ref ReqObj, MAN_TYPE.TILE); }
        public virtual int OnResponse(RequestObj ResObj) { return 0; }
        public virtual int OnEvent(EventObj EvtObj) { return 0; }
        public virtual int OnMedia(MediaObj MedObj) { return 0; }

        public virtual int OnEventEx(EventObj EvtObj, List<MAN_TYPE> lstManType)
        {
            foreach (MAN_TYPE man in lstManType) { IManInputSink sink = GetInputSink(man); if (sink != null && sink.m_Input != null) sink.m_Input.OnEvent(EvtObj); }
            return 0;
        }

        public virtual void Show(int nMonitorIndex, int nMaxTileCount)
        {
            Screen[] screens = Screen.AllScreens;
            if (nMonitorIndex >= 0 && nMonitorIndex < screens.Length) { StartPosition = FormStartPosition.Manual; Location = screens[nMonitorIndex].WorkingArea.Location; }
            Show();
        }

        public IManInputSink GetInputSink(MAN_TYPE nManType)
        {
            lock (m_lstInputSink) return m_lstInputSink.Find(s => s.m_nDestManType == nManType);
        }

        public int RequestEx(ref RequestObj ReqObj, MAN_TYPE nDestManType)
        {
            IManInputSink sink = GetInputSink(nDestManType);
            if (sink == null || sink.m_Input == null) return -1;
            return sink.m_Input.Request(ref ReqObj);
        }

        public int ShowViewer(MAN_TYPE nManType, bool bShow)
        {
            RequestObj req = new RequestObj(REQ_TYPE.REQ_SHOW_VIEWER);
            req.m_lstData.Add(new CommonLib.Control.ShowViewer { m_nManType = nManType, m_bShow = bShow });
            return RequestEx(ref req, MAN_TYPE.TILE);
        }

        public void PushMessage(RequestObj ResObj) { Push(ResObj); }
        public void PushMessage(EventObj EvtObj) { Push(EvtObj); }

        void Push(object msg)
        {
            lock (m_queMsg) m_queMsg.Enqueue(msg);
            m_evtMsg.Set();
        }

        public void StartMsgThread()
        {
            if (m_thMsg != null) return;
            m_bMsgRun = true;
            m_thMsg = new Thread(MsgLoop) { IsBackground = true, Name = "MsgThread" };
            m_thMsg.Start();
        }

        public void StopMsgThread()
        {
            m_bMsgRun = false;
            m_evtMsg.Set();
            if (m_thMsg != null && m_thMsg != Thread.CurrentThread) m_thMsg.Join(1000);
            m_thMsg = null;
        }

        void MsgLoop()
        {
            while (m_bMsgRun)
            {
                m_evtMsg.WaitOne(500);
                while (m_bMsgRun)
                {
                    object msg;
                    lock (m_queMsg) { if (m_queMsg.Count == 0) break; msg = m_queMsg.Dequeue(); }
                    if (!IsHandleCreated || IsDisposed || Disposing) continue;
                    try
                    {
                        if (msg is RequestObj) Invoke(new Func<RequestObj, int>(OnResponse), msg);
                        else Invoke(new Func<EventObj, int>(OnEvent), msg);
                    }
                    catch (ObjectDisposedException) { }
                    catch (InvalidOperationException) { }
                }
            }
        }
    }
}
