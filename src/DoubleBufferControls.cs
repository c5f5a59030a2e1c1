// Own types missing from the first commit, written from how the Designer uses them: a Panel and a Label that paint
// double-buffered.
using System.Windows.Forms;

namespace DllEventViewMan
{
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
    }

    public class DoubleBufferLabel : Label
    {
        public DoubleBufferLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
    }
}
