/*
 * Draws a custom button as a rounded gradient body with a white border, an optional reflection
 * strip below it, an image, a gloss layer and centred text. CalcRectangles splits the client area
 * into these regions on each resize, and the paint helpers and mouse handlers all read them. Mouse
 * presses, highlight and clicks count only inside clickRectangle. Enter, Space, mnemonics and
 * PerformClick set keyboardClick, so OnClick lets them through wherever the pointer is. An
 * accepted click copies DialogResult to the owning form when it is not None.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using ZALNERO.Common.UI.Logic;

namespace ZALNERO.Common.UI
{
    [ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.StartButton.bmp"), DefaultProperty("Text"), DefaultEvent("Click")]
    public class StartButton : ButtonBase, IButtonControl
    {
        #region Functions

        private void Button_Resize(object sender, System.EventArgs e)
        {
            // ResizeRedraw repaints after a resize, but the regions have to be recomputed first.
            CalcRectangles();
        }

        /// <summary>
        /// Example for the default 192 by 85: inner (3, 3, 186, 79), click area (3, 3, 192, 53),
        /// body (3, 3, 186, 50). The 27-pixel reflection strip starts 2 below the body at y 55 and
        /// ends at the inner bottom, 82.
        /// </summary>
        private void CalcRectangles()
        {
            innerRectangle = ClientRectangle;
            // A negative inflate shrinks the rectangle by 3 on every side.
            innerRectangle.Inflate(inflate, inflate);

            clickRectangle = new System.Drawing.Rectangle(innerRectangle.X, innerRectangle.Y, Width, (Height - bottomReflex - buttonOffset) + inflate);
            
            int height = (innerRectangle.Height - buttonOffset - bottomReflex);

            buttonRectangle = new System.Drawing.Rectangle(innerRectangle.X, innerRectangle.Y, innerRectangle.Width, height);

            // Text and image share the body area; the strip below holds only the reflection.
            textRectangle = buttonRectangle;
            imageRectangle = buttonRectangle;
            lowerReflexRectangle = new System.Drawing.Rectangle(innerRectangle.X, buttonRectangle.Bottom + buttonOffset, buttonRectangle.Width, bottomReflex);
        }

        private void DrawText(Graphics g)
        {
            // Disabled text is drawn in the system grey instead of ForeColor.
            if (Enabled) {
                Shapes.DrawText(g, textRectangle, Text, Font, ContentAlignment.MiddleCenter, ForeColor, hotkeyPrefix);
            } else {
                Shapes.DrawText(g, textRectangle, Text, Font, ContentAlignment.MiddleCenter, SystemColors.GrayText, hotkeyPrefix);
            }
        }

        private void PaintBackground(Graphics g)
        {
            GraphicsPath path = Shapes.GetRectanglePath(buttonRectangle, Corners.All, 5);

            LinearGradientBrush gradientBrush;

            // Pressed wins over highlight. A disabled button always gets the green face, whatever
            // the mouse did.
            if (pressed && Enabled)
            {
                gradientBrush = new LinearGradientBrush(buttonRectangle, Color.DarkOrange, Color.White, -90f);
            }
            else if (paintHighlight && Enabled)
            {
                gradientBrush = new LinearGradientBrush(buttonRectangle, Color.Orange, Color.White, -90f);
            }
            else
            {
                gradientBrush = new LinearGradientBrush(buttonRectangle, Colors.GreenMedium, Color.White, -90f);
            }

            g.FillPath(gradientBrush, path);
            gradientBrush.Dispose();
            path.Dispose();

            // A fresh path for the 2.5-pixel white border, since the fill path has already been
            // disposed.
            path = Shapes.GetRectanglePath(buttonRectangle, Corners.All, 5);
            Pen pen = new Pen(Color.White, 2.5f);
            g.DrawPath(pen, path);
            pen.Dispose();
            path.Dispose();

            // The strip is drawn only when Reflex is on; its area stays part of the layout either
            // way.
            if (reflex)
            {
                Shapes.DrawBottomReflex(g, lowerReflexRectangle);
            }
        }

        private void PaintImage(Graphics g)
        {
               // Image wins, then an ImageList entry when ImageIndex is set, then BackgroundImage.
               Image image = this.Image ?? this.BackgroundImage;

            if (image != null || ((this.ImageIndex != -1) && (this.ImageList != null)))
            {
                // Example: with no Image, a BackgroundImage and ImageIndex 2 on a list, the list's
                // third image is drawn, not the background.
                image = this.Image ?? ((this.ImageIndex != -1 && this.ImageList != null) ? ImageList.Images[this.ImageIndex] : image);
                Shapes.DrawImage(g, imageRectangle, image, ImageAlign);
            }
        }

        private void PaintReflex(Graphics g)
        {
            if (Enabled)
            {
                // A gloss over the body, with a separate look when the button is disabled.
                Shapes.DrawMediumReflex(g, buttonRectangle, 5);
            }
            else
            {
                Shapes.DrawDisabledReflex(g, buttonRectangle);
            }
        }

        #endregion

        #region Public Properties

        [Browsable(true),
        Category("Appearance"),
        Description("Background color"),
        DefaultValue("Transparent")
        ]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Browsable(true),
        Category("Behavior"),
        Description("Enable od disable the button"),
        DefaultValue(true)]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        [Browsable(true),
        Category("Appearance"),
        Description("The Font used on the button"),
        DefaultValue(typeof(Font), "Tahoma, 14pt, style=Bold")
        ]
        public new Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        [Browsable(true),
        Category("Layout"),
        Description("Control Height"),
        DefaultValue(85)]
        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        [Browsable(true),
        Category("Appearance"),
        Description("Set the style of the HotkeyPrefix"),
        DefaultValue(typeof(HotkeyPrefix), "Show")]
        public HotkeyPrefix Hotkey
        {
            get
            {
                return hotkeyPrefix;
            }
            set
            {
                hotkeyPrefix = value;
                // Repaints so the new prefix style shows at once; Reflex does the same.
                Invalidate();
            }
        }

        [Browsable(true),
        Category("Layout"),
        Description("Gets or sets the space between controls."),
        DefaultValue(typeof(Padding), "10,10,0,0")]
        public new Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }

        [Browsable(true),
        Category("Appearance"),
        Description("Draw the reflex on the bottom of the control"),
        DefaultValue(true)]
        public bool Reflex
        {
            get
            {
                return reflex;
            }
            set
            {
                reflex = value;
                Invalidate();
            }
        }

        [ Browsable( true ),
        Category( "Layout" ),
        Description( "Control Size" ),
        DefaultValue( typeof( Size ), "192,85" ) ]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }

        [Browsable(true),
        Category("Appearance"),
        Description("Text for the control"),
        DefaultValue("S T A R T")]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        
        [Browsable( true ),
        Category( "Layout" ),
        Description( "Control Width" ),
		DefaultValue( 192 )]
        public new int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        #endregion

        #region Private properties

        private const string buttonFont = "Tahoma, 14pt, style=Bold";
        private bool reflex = true;
        /// <summary>
        /// True only between a left press inside clickRectangle and the next mouse up.
        /// </summary>
        private bool pressed = false;
        /// <summary>
        /// Tracks whether the pointer is over clickRectangle; the button repaints only when this
        /// changes.
        /// </summary>
        private bool paintHighlight = false;
        // Set for a click from the keyboard or PerformClick, which counts wherever the pointer is.
        private bool keyboardClick = false;
        private bool isDefault;
        private System.Drawing.Rectangle clickRectangle;
        private System.Drawing.Rectangle innerRectangle;
        private System.Drawing.Rectangle imageRectangle;
        private System.Drawing.Rectangle textRectangle;
        private System.Drawing.Rectangle buttonRectangle;
        private System.Drawing.Rectangle lowerReflexRectangle;

        /// <summary>
        /// Negative, so CalcRectangles shrinks the client area by 3 on each side.
        /// </summary>
        private const int inflate = -3;
        /// <summary>
        /// Height of the reflection strip under the body; buttonOffset is the gap between the two.
        /// </summary>
        private const int bottomReflex = 27;
        private const int buttonOffset = 2;
        /// <summary>
        /// The 40 by 40 start size in InitializeComponent, replaced at once by Size 192 by 85.
        /// </summary>
        private const int buttonWidth = 40;
        private const int buttonHeight = 40;
        private const int buttonLeftOffset = 10;
        private const int buttonUpOffset = 10;

        private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.Show;

        #endregion

        #region Constructor

        public StartButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the defaults the designer attributes name. The Resize handler is attached after the
        /// 40 by 40 size and before Size, so setting Size recomputes the regions; the final
        /// CalcRectangles call sets them for the final size.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Name = "StartButton";
            Text = "S T A R T";
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ContainerControl, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Width = buttonWidth;
            Height = buttonHeight;

            Resize += Button_Resize;

            BackColor = Color.Transparent;
            Size = new Size(192, 85);

            Margin = new Padding(buttonLeftOffset, buttonUpOffset, 0, 0);
            Font = new Font("Tahoma", 14F, FontStyle.Bold, GraphicsUnit.Point);

            CalcRectangles();
        }

        #endregion

        #region Button logic

        /// <summary>
        /// None leaves the form alone. Any other value is written to the owning form on each
        /// accepted click, which closes a form shown modally.
        /// </summary>
        [Browsable(true),
        Category("Behavior"),
        Description("The returned dialogresult"),
        DefaultValue(DialogResult.None)]
        public DialogResult DialogResult
        {
            get;
            set;
        }

        public void PerformClick()
        {
            // Keyboard, mnemonic and default-button clicks come through here and count wherever
            // the cursor is; a mouse click counts only inside clickRectangle.
            if (CanSelect && Enabled)
            {
                // Tells OnClick to skip the pointer check; OnClick clears it after one use.
                keyboardClick = true;
                OnClick(System.EventArgs.Empty);
            }
        }

        public void NotifyDefault(bool value)
        {
            // The form calls this when it makes the button its accept button; the value is stored
            // and a repaint is requested.
            isDefault = value;
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs ke)
        {
            // Exact KeyData match, so Enter or Space held with a modifier does not click. Space
            // clicks once, on key up, through the base button.
            if (ke.KeyData == Keys.Enter)
            {
                PerformClick();
            }
            else if (ke.KeyData == Keys.Space)
            {
                // The flag lets the base button's key-up click pass OnClick's pointer check.
                keyboardClick = true;
            }
            base.OnKeyDown(ke);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // True for Alt plus the letter after an ampersand in Text; returning true marks the
            // key as handled.
            if (Control.IsMnemonic(charCode, Text))
            {
                PerformClick();
                return true;
            }

            return base.ProcessMnemonic(charCode);
        }

        protected override void OnClick(System.EventArgs e)
        {
            // Mouse clicks outside clickRectangle are swallowed, and no Click event is raised.
            if (!keyboardClick && !Mouse.IsMouseInArea(this, clickRectangle, Control.MousePosition)) { return; }
            keyboardClick = false;

            // Setting the form's DialogResult closes the form when it was shown modally.
            if (this.Parent != null && DialogResult != DialogResult.None)
            {
                this.FindForm().DialogResult = DialogResult;
            }

            base.OnClick(e);
        }

		/// <summary>
		/// Paint event
		/// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // The call order sets the layers: parent background, body, image, gloss, and text on
            // top.
            OnPaintBackground(e);
            PaintBackground(e.Graphics);
            PaintImage(e.Graphics);
            PaintReflex(e.Graphics);
            DrawText(e.Graphics);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Cleared on any button release, even outside the click area.
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Presses outside clickRectangle never reach the base class, so there is no pressed
            // state and no MouseDown event.
            if (!Mouse.IsMouseInArea(this, clickRectangle, Control.MousePosition))
            {
                return;
            }

            // Only the left button shows the pressed face; other buttons still repaint and pass
            // the event on.
            if (e.Button == MouseButtons.Left)
            {
                pressed = true;
            }
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            bool oldHigh = paintHighlight;

            if (Mouse.IsMouseInArea(this, clickRectangle, Control.MousePosition))
            {
                paintHighlight = true;
            }
            else
            {
                paintHighlight = false;
            }

            // Repaints only when the highlight flips, not on every move.
            if (oldHigh != paintHighlight)
            {
                Invalidate();
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            // Leaving the control always clears the highlight, even if the last move was inside
            // the click area.
            paintHighlight = false;
            Invalidate();
            base.OnMouseLeave(e);
        }
        #endregion
    }
}
