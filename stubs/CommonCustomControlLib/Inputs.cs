// Stand-in for the maker's CommonCustomControlLib library (not available): combo box, text box and date-time picker, written from how src uses them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCustomControlLib
{
    public static class CustomComboBox
    {
        public enum ComboBoxThumbDirection { Down }
        public enum VIEWER_DIRECTION { VIEWER_DOWN }
        public enum ComboBoxStyle { STYLE1 }
    }

    public static class CustomTextBox { public enum TextBoxStyle { STYLE_1 = 1 } }

    // A drop-down list; lblText holds the text of the selected item, SelectionChanged tells of the user's pick.
    public class CustomComboBoxEx : ComboBox, ISupportInitialize
    {
        public Label lblText = new Label();
        public Image[] BackgroundImageSet;
        public Image[] DropDownAreaImageSet;
        public Image ScrollAreaImage, ThumbBottomImage, ThumbBottomSpanImage, ThumbMiddleImage, ThumbTopImage, ThumbTopSpanImage;
        public Color[] DropDownListColor;
        public Color[] ForeColorSet;
        public StyleValue Direction;
        public CustomComboBox.ComboBoxStyle Style;
        public int EditAbleIndex = -1;
        public int HorizontalMargin;
        public int nMaxDefaultViewer = 10;
        public bool SearchEnabled;
        public event EventHandler SelectionChanged;

        public CustomComboBoxEx()
        {
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            lblText.Text = SelectedIndex >= 0 ? Items[SelectedIndex].ToString() : "";
        }

        // only the user's pick is told: the code refills and sets the index without it (a refill during a sequence would end it)
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            SelectionChanged?.Invoke(this, e);
        }

        // The Designer selects index 0 before any item exists; an index past the items is ignored.
        public new int SelectedIndex { get { return base.SelectedIndex; } set { if (value < Items.Count) base.SelectedIndex = value; } }
        public int Count { get { return Items.Count; } }
        public void Add(string text) { Items.Add(text); }
        public void Insert(int index, object item) { Items.Insert(index, item); }
        public void Clear() { Items.Clear(); lblText.Text = ""; }
        public string GetItemText(int index) { return index >= 0 && index < Items.Count ? Items[index].ToString() : ""; }
        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); }
    }

    // A text box with an allowed character set and an upper-case mode.
    public class CustomTextBoxEx : TextBox
    {
        public string CharacterSet = "";
        public int HorizontalMargin;
        public StyleValue Style;
        public byte BackAlpha = 255;

        public bool MultiLine { get { return Multiline; } set { Multiline = value; } }
        public bool UpperCaseOnly { get { return CharacterCasing == CharacterCasing.Upper; } set { CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal; } }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (CharacterSet.Length > 0 && !char.IsControl(e.KeyChar) && CharacterSet.IndexOf(e.KeyChar) < 0) e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}

namespace CommonCustomControlLib.CustomDateTimePicker
{
    // A time picker with spin buttons.
    public class CustomDateTimePicker : DateTimePicker
    {
        public enum LookStyle { STYLE_5 = 5 }
        public enum SpinUpDownStyle { Vertical }
        public Image[] SpinUpBackgroundImageSet, SpinDownBackgroundImageSet;
        public Point SpinDownLocation;
        public Size SpinUpBtSize;
        private StyleValue m_Style;

        // look style 5 and the vertical spin style are the narrow time-of-day picker with spin buttons
        public StyleValue Style
        {
            get { return m_Style; }
            set { m_Style = value; if (value.Value == (int)LookStyle.STYLE_5 || value.Value == (int)SpinUpDownStyle.Vertical) { CustomFormat = "HH:mm:ss"; ShowUpDown = true; } }
        }

        public CustomDateTimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "yyyy-MM-dd HH:mm:ss";
        }

        public DateTime GetTime() { return Value; }
        public void SetCurrentTime(DateTime time) { Value = time; }
    }
}
