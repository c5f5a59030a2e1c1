// Stand-in for the framework's WindowsFormsIntegration ElementHost (WPF does not exist under Mono): a panel that
// shows its Child when the child is a WinForms control.
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Panel
    {
        private object m_Child;

        public object Child
        {
            get { return m_Child; }
            set
            {
                m_Child = value;
                Controls.Clear();
                Control ctrl = value as Control;
                if (ctrl != null)
                {
                    ctrl.Dock = DockStyle.Fill;
                    Controls.Add(ctrl);
                }
            }
        }
    }
}
