// Stand-in for the maker's CustomControls library (not available): a progress bar, written from how src uses it.
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControls
{
    public class CustomProgressBar : ProgressBar, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public void SetProgress(int nPercent)
        {
            Value = nPercent < Minimum ? Minimum : nPercent > Maximum ? Maximum : nPercent;
        }
    }
}
