/*
 * A WinForms Button whose face is painted from image strips holding four frames side by side,
 * picked by a state index from 0 to 3, while its caption is shown by a child Label instead of
 * being drawn. Mouse, enable and check handlers move ButtonState, and each change triggers a
 * repaint. OnPaint renders the frame and updates the label through an offscreen bitmap, then
 * copies the bitmap to the screen. ManualStateChange lets the owner drive ButtonState, the toggle
 * fields pin the pressed frame, and BtnClick is raised for clicks on either the button or its
 * label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DllEventViewMan
{
    /// <summary>
    /// Frame 2 is also used whenever ButtonToggled is true. It overrides ButtonState for the
    /// background and, except for uBtnType 3, for the caption colour.
    /// </summary>
    public class CustomTextButton : Button
    {
        /// <summary>
        /// Window message codes compared in PreProcessMessage.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;

        private System.ComponentModel.IContainer components = null;

        public CustomTextButton()
        {
            InitializeComponent();
            // The label is a child control, so it paints the caption itself on top of whatever
            // OnPaint produces; PaintText only positions and fills it.
            this.Controls.Add(_ShowText);
        }

        /// <summary>
        /// Slots 0, 1 and 2 hold the left, middle and right strips of a three-part face. Slot 3 is
        /// a single strip tiled over the whole button, used only when any of the first three is
        /// null. Each strip holds four frames of equal width side by side.
        /// </summary>
        private Image[] _BackgroundImageSet = new Image[4];

        /// <summary>
        /// When both bIsToggle and bToggleON are true, mouse-up and mouse-leave keep ButtonState at
        /// 2 instead of releasing it; SetCheck sets bToggleON.
        /// </summary>
        public bool bIsToggle;
        public bool bToggleON;
        /// <summary>
        /// Adds black left and right borders, plus a bottom border while the state is 0.
        /// </summary>
        public bool bUseDrawLine;
        /// <summary>
        /// Set by SetCheck. While true, mouse-enter leaves the state alone, and enabling the button
        /// restores state 2 instead of 0.
        /// </summary>
        private bool bIsSetChecked;

        /// <summary>
        /// Type 3 changes the hover handlers, and it takes the caption colour from ButtonState even
        /// when toggled.
        /// </summary>
        public uint uBtnType;
        /// <summary>
        /// Assigning a new array repaints; changing its elements in place does not.
        /// </summary>
        public Image[] BackgroundImageSet
        {
            get
            {
                return _BackgroundImageSet;
            }
            set
            {
                _BackgroundImageSet = value;
                this.Refresh();
            }
        }

        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Only the size is re-measured from the new font; the location set through
                // TextBounds is kept. OnSizeChanged raises SizeChanged, whose handler repaints.
                _TextBounds.Size = CommonLib.CommUtil.MeasureString(this.Text, this.Font);
                this.OnSizeChanged(EventArgs.Empty);
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Same re-measure and repaint path as the Font setter, for the new caption.
                _TextBounds.Size = CommonLib.CommUtil.MeasureString(this.Text, this.Font);
                this.OnSizeChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The caption label is placed 7 pixels right of this rectangle's X, at its Y and with its
        /// height; its width runs from X to the button's right edge.
        /// </summary>
        private Rectangle _TextBounds = Rectangle.Empty;
        public Rectangle TextBounds
        {
            get
            {
                return _TextBounds;
            }
            set
            {
                _TextBounds = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Caption colours indexed by the same state number as the image frames, so four entries
        /// are needed.
        /// </summary>
        private Color[] _ForeColorSet = new Color[] { Color.Empty, Color.Empty, Color.Empty, Color.Empty };
        public Color[] ForeColorSet
        {
            get
            {
                return _ForeColorSet;
            }
            set
            {
                _ForeColorSet = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// When set, pixels of this colour in the rendered face become transparent; Color.Empty
        /// turns this off.
        /// </summary>
        private Color _TransparentColor = Color.Empty;
        public Color TransparentColor
        {
            get
            {
                return _TransparentColor;
            }
            set
            {
                _TransparentColor = value;
                this.Refresh();
            }
        }

        //보험회사 수정
        private bool _ToggleState;
        /// <summary>
        /// Repaints only on an actual change. While true, frame 2 is drawn whatever ButtonState
        /// holds.
        /// </summary>
        public bool ButtonToggled
        {
            get
            {
                return _ToggleState;
            }
            set
            {
                if (_ToggleState != value)
                {
                    this._ToggleState = value;
                    this.Refresh();
                }
            }
        }

        private int _ButtonState = 0;
        public int ButtonState
        {
            get
            {
                return _ButtonState;
            }
            // While toggled, the face already shows frame 2, so a state change would not alter it
            // and the repaint is skipped.
            set
            {
                if (_ButtonState != value)
                {
                    _ButtonState = value;
                    if (_ToggleState == false)
                        this.Refresh();
                }
            }
        }

        /// <summary>
        /// When true, the mouse handlers and EnabledChanged stop changing ButtonState and the owner
        /// sets it. The toggle branches and the uBtnType 3 branches still change it.
        /// </summary>
        private bool _ManualStateChange = false;
        public bool ManualStateChange
        {
            get
            {
                return _ManualStateChange;
            }
            set
            {
                this._ManualStateChange = value;
            }
        }

        private System.Windows.Forms.Label _ShowText = new System.Windows.Forms.Label();
        public event EventHandler BtnClick; 
        /// <summary>
        /// Every key-down and key-up message is reported as handled, with the space key
        /// (virtual-key 32) tested first, so these keys never reach base preprocessing. All other
        /// messages go to the base class.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            if (msg.Msg == WM_KEYUP || msg.Msg == WM_KEYDOWN)
            {
                if (((int)msg.WParam) == 32)
                {
                    return true;
                }
            }
            else
                return base.PreProcessMessage(ref msg);
            return true;
        }

        //보험 회사 수정
        protected void PaintBackgruond(Graphics g)
        {
            // Three-part layout: frame width is a quarter of each strip's width. For a 160-pixel
            // left strip in state 1, the source is the 40-pixel slice starting at x 40. All three
            // strips are read with the left strip's height.
            if ((_BackgroundImageSet[0] != null) && (_BackgroundImageSet[1] != null) && (_BackgroundImageSet[2] != null))
            {
                int xWidth = _BackgroundImageSet[0].Width / 4;
                int yWidth = _BackgroundImageSet[1].Width / 4;
                int zWidth = _BackgroundImageSet[2].Width / 4;
                int Height = _BackgroundImageSet[0].Height;
                // Toggled forces frame 2. The middle strip is tiled from xWidth to the start of
                // the right cap. The right cap is drawn last, so it covers any middle tile whose
                // last column overruns.
                int tmpState = (_ToggleState) ? 2 : _ButtonState;


                //  left	
                EventCommonLib.DrawImage(g, _BackgroundImageSet[0],
                    0,
                    0,
                    xWidth,
                    this.Height,
                    xWidth * tmpState,
                    0,
                    xWidth,
                    Height);

                // middle
                EventCommonLib.DrawImage(g, _BackgroundImageSet[1],
                    xWidth,
                    0,
                    this.Width - xWidth - zWidth,
                    this.Height,
                    yWidth * tmpState,
                    0,
                    yWidth,
                    Height);

                // right
                EventCommonLib.DrawImage(g, _BackgroundImageSet[2],
                    this.Width - zWidth,
                    0,
                    zWidth,
                    this.Height,
                    zWidth * tmpState,
                    0,
                    zWidth,
                    Height);
            }
            else if (_BackgroundImageSet[3] != null)
            {
                // Fallback when the three-part set is incomplete: one strip tiled over the whole
                // button, with the same frame choice.
                int nWidth = _BackgroundImageSet[3].Width / 4;
                int nHeight = _BackgroundImageSet[3].Height;
                int tmpState = (_ToggleState) ? 2 : _ButtonState;
                
                EventCommonLib.DrawImage(g, _BackgroundImageSet[3],
                    0,
                    0,
                    this.Width,
                    this.Height,
                    nWidth * tmpState,
                    0,
                    nWidth,
                    nHeight);
            }

            if (bUseDrawLine == true)
            {
                g.DrawLine(Pens.Black, 0, 0, 0, this.Height);
                g.DrawLine(Pens.Black, this.Width - 1, 0, this.Width - 1, this.Height);
                // The bottom border appears only in state 0.
                if (_ButtonState == 0)
                    g.DrawLine(Pens.Black, 0, this.Height - 1, this.Width, this.Height - 1);

            }
        }

        /// <summary>
        /// Configures the child label instead of drawing, so the Graphics argument receives no
        /// text. The colour comes from ForeColorSet by frame index.
        /// </summary>
        protected void PaintText(Graphics g)
        {
            if(this.Text != "")
            {
                // uBtnType 3 ignores the toggle and indexes colours by ButtonState directly.
                if (this.uBtnType == 3)
                {
                    Rectangle normal = new Rectangle(this._TextBounds.X+7, this._TextBounds.Y, this.Width - this._TextBounds.X, this._TextBounds.Height);
                    this._ShowText.BackColor = System.Drawing.Color.Transparent;
                    this._ShowText.Location = normal.Location;
                    this._ShowText.Size = normal.Size;
                    this._ShowText.Text = this.Text;
                    this._ShowText.ForeColor = this._ForeColorSet[this.ButtonState];
                }
                else
                {
                    int tmpState = (_ToggleState) ? 2 : _ButtonState;

                    Rectangle normal = new Rectangle(this._TextBounds.X+7, this._TextBounds.Y, this.Width - this._TextBounds.X, this._TextBounds.Height);
                    this._ShowText.BackColor = System.Drawing.Color.Transparent;
                    this._ShowText.Location = normal.Location;
                    this._ShowText.Size = normal.Size;
                    this._ShowText.Text = this.Text;
                    this._ShowText.ForeColor = this._ForeColorSet[tmpState];
                }
            }
            else
                this._ShowText.Text = "";
        }

        /// <summary>
        /// A BackgroundImage set on the base control is cleared and this pass draws nothing, so
        /// only the strips in BackgroundImageSet form the face.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage = null;
                return;
            }

            // Base background first; the bitmap drawn on top covers it everywhere except where
            // TransparentColor was knocked out.
            this.OnPaintBackground(e);
            // Painting goes into an offscreen bitmap so MakeTransparent can knock out
            // TransparentColor before the result is copied to the screen. A new bitmap is
            // allocated on every paint and disposed once it is drawn.
            Image imagebuffer = new Bitmap(this.Width, this.Height);

            using (Graphics graphics = Graphics.FromImage(imagebuffer))
            {
                PaintBackgruond(graphics);
                // The label settings are refreshed after the background so they match the current
                // state; the label itself paints separately as a child.
                PaintText(graphics);

                if (_TransparentColor != Color.Empty)
                {
                    ((Bitmap)imagebuffer).MakeTransparent(_TransparentColor);
                }

                e.Graphics.DrawImage(imagebuffer, 0, 0);
            }
            imagebuffer.Dispose();
        }

        private void CustomTextButton_Click(Object sender, EventArgs e)
        {
            // Handlers receive null instead of EventArgs.Empty.
            if (BtnClick != null)
            {
                // A click on the button and a click on the label both pass the button itself.
                BtnClick(this, null);
            }
        }

        private void _ShowText_Click(Object sender, EventArgs e)
        {
            if (BtnClick != null)
            {
                BtnClick(this, null);
            }
        }

        /// <summary>
        /// Checked sets the pressed frame and a white colour, unchecked sets frame 0 and grey 140.
        /// ButtonState's setter repaints unless the button is toggled. bIsSetChecked then changes
        /// how mouse-enter and enabling behave.
        /// </summary>
        public void SetCheck(bool bCheck)
        {
            this.bIsSetChecked = bCheck;
 
            if (bCheck == true)
            {
                this.bToggleON = true;
                this.ButtonState = 2;
                this.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                this.bToggleON = false;
                this.ButtonState = 0;
                this.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140); 
            }
        }

        /// <summary>
        /// Wired to mouse-down of both the button and the label. It leaves the state alone when
        /// manual or disabled.
        /// </summary>
        public void CustomButton_MouseDown(object sender, MouseEventArgs e)
        {
            if ((!_ManualStateChange)&&(this.Enabled))
            {
                    ButtonState = 2;
                    this.ForeColor = System.Drawing.Color.White;
            }
        }
 
        private void CustomButton_MouseUp(object sender, MouseEventArgs e)
        {
            // A latched toggle stays pressed after the release.
            if ((bIsToggle == true) && (bToggleON == true))
            {
                ButtonState = 2;
                this.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                // Only a press left at frame 2 is released, and it goes to hover frame 1 because
                // the pointer is still over the button.
                if ((!_ManualStateChange) && (_ButtonState == 2))
                {
                    ButtonState = 1;
                    this.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        private void CustomButton_MouseEnter(object sender, EventArgs e)
        {
            // uBtnType 3 always shows frame 1 on entry, even when disabled or manual.
            if (this.uBtnType == 3)
            {
                ButtonState = 1;
                this.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                if ((!_ManualStateChange) && (this.Enabled))
                {
                    // A checked button keeps its pressed frame while hovered.
                    if (bIsSetChecked == false)
                    {
                        ButtonState = 1;
                        this.ForeColor = System.Drawing.Color.White;
                    }

                }
            }
        }

        /// <summary>
        /// uBtnType 3 returns to frame 0 with a white colour. Other types keep a latched toggle at
        /// 2, and otherwise return to 0 when not manual and enabled.
        /// </summary>
        public void CustomButton_MouseLeave(object sender, EventArgs e)
        {
            if (this.uBtnType == 3)
            {
                ButtonState = 0;
                this.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                if ((bIsToggle == true) && (bToggleON == true))
                {
                    ButtonState = 2;
                    this.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    if ((!_ManualStateChange) && (this.Enabled))
                    {
                        ButtonState = 0;
                        this.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }

        private void CustomButton_EnabledChanged(object sender, EventArgs e)
        {
            if (!_ManualStateChange)
            {
                // State 3 selects the fourth, disabled frame of each strip; a checked button
                // returns to the pressed frame.
                ButtonState = (this.Enabled) ? (bIsSetChecked ? 2 : 0) : 3;
            }
        }

        /// <summary>
        /// Also reached from the Font and Text setters through OnSizeChanged.
        /// </summary>
        private void CustomButton_SizeChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The label's events go to the same handlers as the button's own, so hovering, pressing or
        /// clicking the caption acts on the button.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MouseLeave += new System.EventHandler(this.CustomButton_MouseLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomButton_MouseUp);
            this.EnabledChanged += new System.EventHandler(this.CustomButton_EnabledChanged);
            this.SizeChanged += new System.EventHandler(this.CustomButton_SizeChanged);
            this.MouseEnter += new System.EventHandler(this.CustomButton_MouseEnter);
            this.Click += new System.EventHandler(this.CustomTextButton_Click);
            this._ShowText.MouseLeave += new System.EventHandler(this.CustomButton_MouseLeave);
            this._ShowText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomButton_MouseDown);
            this._ShowText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomButton_MouseUp);
            this._ShowText.MouseEnter += new System.EventHandler(this.CustomButton_MouseEnter);
            this._ShowText.Click += new System.EventHandler(this._ShowText_Click);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
