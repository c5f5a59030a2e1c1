// The own CustomTextButton with the look number (Style) that the Designers set.
namespace DllEventViewMan
{
    public class CustomTextButtonEx : CustomTextButton
    {
        public int Style { get; set; }
    }
}
