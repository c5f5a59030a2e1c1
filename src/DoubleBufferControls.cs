// A Panel and a Label that paint double-buffered, as the Designer uses them.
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

        // Draws its text itself: Mono's label drops the whole line when the font (a substitute for Tahoma) is taller than the label.
        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPadding);
        }
    }
}
