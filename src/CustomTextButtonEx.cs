// Own type missing from the first commit, written from how the Designers use it: the own CustomTextButton with the
// look number (Style) the Designer sets.
namespace DllEventViewMan
{
    public class CustomTextButtonEx : CustomTextButton
    {
        public int Style { get; set; }
    }
}
