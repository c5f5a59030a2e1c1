// Stand-in for the maker's CommonCustomControlLib library (not available): image buttons, check box and their style enums, written from how src uses them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCustomControlLib.CustomControls
{
    public enum ButtonState { ST_UNCLICKED }
    public enum STYLE_TYPE { ST_NORMAL }
    public static class CustomButton { public enum STYLE_TYPE { ST_NORMAL } }
    public static class CustomTextBox { public enum STYLE_TYPE { NONE_STYLE } }
}

namespace CommonCustomControlLib
{
    public static class CustomButton { public enum ButtonStyle { STYLE_2 = 2 } }
    public static class CustomTextButton { public enum BTN_STATUS { BTN_NOMAL } }

    // Designers give Style/ButtonState/Direction of some controls as ints and as several enums; this takes them all.
    public struct StyleValue
    {
        public int Value;
        public static implicit operator StyleValue(int n) { return new StyleValue { Value = n }; }
        public static implicit operator StyleValue(CustomButton.ButtonStyle n) { return (int)n; }
        public static implicit operator StyleValue(CustomTextButton.BTN_STATUS n) { return (int)n; }
        public static implicit operator StyleValue(CustomControls.ButtonState n) { return (int)n; }
        public static implicit operator StyleValue(CustomControls.CustomButton.STYLE_TYPE n) { return (int)n; }
        public static implicit operator StyleValue(CustomControls.CustomTextBox.STYLE_TYPE n) { return (int)n; }
        public static implicit operator StyleValue(CustomTextBox.TextBoxStyle n) { return (int)n; }
        public static implicit operator StyleValue(CustomComboBox.ComboBoxThumbDirection n) { return (int)n; }
        public static implicit operator StyleValue(CustomComboBox.VIEWER_DIRECTION n) { return (int)n; }
        public static implicit operator StyleValue(CustomDateTimePicker.CustomDateTimePicker.LookStyle n) { return (int)n; }
        public static implicit operator StyleValue(CustomDateTimePicker.CustomDateTimePicker.SpinUpDownStyle n) { return (int)n; }
    }

    // A button drawn from an image set: [0] normal, [1] hover, [2] pressed/toggled, [3] disabled.
    public class CustomButtonEx : Button
    {
        Image[] m_imgSet = new Image[0];
        bool m_bHover, m_bToggled;
        readonly ToolTip m_toolTip = new ToolTip();
        string m_strToolTip = "";
        public bool BtnSelected;
        public bool ISToggle;
        public bool ManualStateChange;
        public bool ToggleON;
        public CustomControls.ButtonState ButtonState;
        public CustomControls.STYLE_TYPE Style;

        public CustomButtonEx()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackgroundImageLayout = ImageLayout.Stretch;
            MouseEnter += (s, e) => { m_bHover = true; ShowState(); };
            MouseLeave += (s, e) => { m_bHover = false; ShowState(); };
            EnabledChanged += (s, e) => ShowState();
        }

        protected override void OnClick(EventArgs e)
        {
            if (ISToggle && !ManualStateChange) ButtonToggled = !ButtonToggled;
            base.OnClick(e);
        }

        public Image[] BackgroundImageSet { get { return m_imgSet; } set { m_imgSet = value ?? new Image[0]; ShowState(); } }
        public bool ButtonToggled { get { return m_bToggled; } set { m_bToggled = value; ShowState(); } }
        public string ToolTipText { get { return m_strToolTip; } set { m_strToolTip = value ?? ""; m_toolTip.SetToolTip(this, m_strToolTip); } }

        void ShowState()
        {
            int n = !Enabled ? 3 : m_bToggled ? 2 : m_bHover ? 1 : 0;
            if (n < m_imgSet.Length && m_imgSet[n] != null) BackgroundImage = m_imgSet[n];
            else if (m_imgSet.Length > 0) BackgroundImage = m_imgSet[0];
        }
    }

    // A text button: raises BtnClick on click; a checked (toggled) button shows in its pressed colour.
    public class CustomTextButtonEx : Button
    {
        bool m_bToggled;
        public bool ManualStateChange;
        public StyleValue Style;
        public StyleValue ButtonState;
        public Color TransparentColor;
        public Rectangle TextBounds;
        public event EventHandler BtnClick;

        public CustomTextButtonEx()
        {
            FlatStyle = FlatStyle.Flat;
            BackColor = Color.FromArgb(64, 64, 64);
            ForeColor = Color.White;
        }

        public bool ButtonToggled { get { return m_bToggled; } set { m_bToggled = value; FlatAppearance.BorderColor = value ? Color.Orange : Color.Gray; } }
        public void SetCheck(bool bCheck) { ButtonToggled = bCheck; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            BtnClick?.Invoke(this, e);
        }
    }

    public class CustomCheckBoxEx : CheckBox
    {
        public int Style;
    }
}
