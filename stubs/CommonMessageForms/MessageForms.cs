// Stand-in for the maker's CommonMessageForms library (not available): small message dialogs, written from how src uses them.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CommonMessageForms
{
    public enum MSG_IMAGE_TYPE { INFORMATION, INFO = INFORMATION, WARNING, Exclamation = WARNING, MSG_IMAGE_QUESTION }

    public enum MSG_FORM_TYPE { TYPE_1, TYPE_2, MSG_FORM_YN }

    public abstract class MessageFormBase : Form
    {
        protected Label m_lblMessage = new Label();
        protected FlowLayoutPanel m_pnlButtons = new FlowLayoutPanel();

        protected MessageFormBase(string title, MSG_IMAGE_TYPE imageType, Screen screen)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 140);
            m_lblMessage.Dock = DockStyle.Fill;
            m_lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            m_lblMessage.Image = imageType == MSG_IMAGE_TYPE.WARNING ? SystemIcons.Warning.ToBitmap()
                : imageType == MSG_IMAGE_TYPE.MSG_IMAGE_QUESTION ? SystemIcons.Question.ToBitmap() : SystemIcons.Information.ToBitmap();
            m_lblMessage.ImageAlign = ContentAlignment.MiddleLeft;
            m_pnlButtons.Dock = DockStyle.Bottom;
            m_pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            m_pnlButtons.Height = 36;
            Controls.Add(m_lblMessage);
            Controls.Add(m_pnlButtons);
            if (screen != null)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(screen.WorkingArea.X + (screen.WorkingArea.Width - Width) / 2, screen.WorkingArea.Y + (screen.WorkingArea.Height - Height) / 2);
            }
            else
                StartPosition = FormStartPosition.CenterScreen;
        }

        public string MessageText
        {
            get { return m_lblMessage.Text; }
            set { m_lblMessage.Text = value; }
        }

        protected Button AddButton(string text, DialogResult result)
        {
            Button btn = new Button { Text = text, DialogResult = result };
            btn.Click += (s, e) => { if (!Modal) Close(); };
            m_pnlButtons.Controls.Add(btn);
            return btn;
        }
    }

    public class OneBtnForm : MessageFormBase
    {
        public OneBtnForm(string title, MSG_IMAGE_TYPE imageType) : this(title, imageType, null, null) { }

        public OneBtnForm(string title, MSG_IMAGE_TYPE imageType, Screen screen, Form owner) : base(title, imageType, screen)
        {
            AcceptButton = AddButton("OK", DialogResult.OK);
            if (owner != null && owner.TopMost)
                TopMost = true;
        }
    }

    public class TwoBtnForm : MessageFormBase
    {
        private string m_strOpenFolderPath;

        public TwoBtnForm(string title, MSG_IMAGE_TYPE imageType, MSG_FORM_TYPE formType) : this(title, imageType, formType, null) { }

        public TwoBtnForm(string title, MSG_IMAGE_TYPE imageType, MSG_FORM_TYPE formType, Screen screen) : base(title, imageType, screen)
        {
            bool bYesNo = formType == MSG_FORM_TYPE.MSG_FORM_YN;
            CancelButton = AddButton(bYesNo ? "No" : "Cancel", DialogResult.Cancel);
            Button ok = AddButton(bYesNo ? "Yes" : "OK", DialogResult.OK);
            AcceptButton = ok;
            ok.Click += OkButton_Click;
        }

        public void SetOpenFolderPath(string path)
        {
            m_strOpenFolderPath = path;
            ((Button)AcceptButton).Text = "Open folder";
        }

        public void SetSelectFilePath(string path)
        {
            MessageText += Environment.NewLine + path;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (m_strOpenFolderPath == null || !Directory.Exists(m_strOpenFolderPath))
                return;
            try { System.Diagnostics.Process.Start(m_strOpenFolderPath); }
            catch (Exception ex) { System.Diagnostics.Trace.WriteLine(ex.Message); }
        }
    }

    public class DisplayInfoForm : Form
    {
    }

    public class MultiPasswordForm : Form
    {
        private readonly TextBox[] m_txtPasswords = new TextBox[3];
        private readonly Label m_lblDevice = new Label();

        public string ID;
        public Guid AuthorityParentUID;
        public Guid CamearUID;
        public event EventHandler OKEvent;

        public MultiPasswordForm(Screen screen)
        {
            Text = "Additional passwords";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(320, 170);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(screen.WorkingArea.X + (screen.WorkingArea.Width - Width) / 2, screen.WorkingArea.Y + (screen.WorkingArea.Height - Height) / 2);
            m_lblDevice.SetBounds(10, 8, 300, 20);
            Controls.Add(m_lblDevice);
            for (int i = 0; i < m_txtPasswords.Length; i++)
            {
                Controls.Add(new Label { Text = "Password " + (i + 2), Bounds = new Rectangle(10, 36 + i * 28, 90, 20) });
                m_txtPasswords[i] = new TextBox { UseSystemPasswordChar = true, Bounds = new Rectangle(100, 34 + i * 28, 210, 20) };
                Controls.Add(m_txtPasswords[i]);
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(150, 132, 75, 26) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(235, 132, 75, 26) };
            ok.Click += (s, e) => { DialogResult = DialogResult.OK; OKEvent?.Invoke(this, EventArgs.Empty); };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string DeviceName
        {
            get { return m_lblDevice.Text; }
            set { m_lblDevice.Text = value; }
        }

        public string PASSWORD2 { get { return m_txtPasswords[0].Text; } }
        public string PASSWORD3 { get { return m_txtPasswords[1].Text; } }
        public string PASSWORD4 { get { return m_txtPasswords[2].Text; } }
    }

    public class ThumbnailViewForm : Form
    {
        private readonly PictureBox m_Picture = new PictureBox();
        private readonly Label m_lblCaption = new Label();

        public Form m_ParentForm;

        public ThumbnailViewForm(string folder, string logId, string cameraName, DateTime eventTime)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(320, 260);
            m_Picture.Dock = DockStyle.Fill;
            m_Picture.SizeMode = PictureBoxSizeMode.Zoom;
            m_lblCaption.Dock = DockStyle.Bottom;
            Controls.Add(m_Picture);
            Controls.Add(m_lblCaption);
            SetThumbnailImage(folder, logId, cameraName, eventTime);
        }

        public void SetThumbnailImage(string folder, string logId, string cameraName, DateTime eventTime)
        {
            m_lblCaption.Text = string.Format("{0}  {1:yyyy-MM-dd HH:mm:ss}", cameraName, eventTime);
            Image old = m_Picture.Image;
            m_Picture.Image = null;
            if (old != null)
                old.Dispose();
            string path = Path.Combine(folder ?? "", logId + ".jpg");
            if (File.Exists(path))
            {
                using (Image img = Image.FromFile(path))
                    m_Picture.Image = new Bitmap(img);
            }
        }
    }
}
