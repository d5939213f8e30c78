namespace ZALNERO.Common.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using CoreComboBox = System.Windows.Forms.ComboBox;

    /// <summary>
    /// Select object of various kind of list box controls.
    /// </summary>
    [ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.ComboBox.bmp")]
    public class ComboBox : CoreComboBox
    {
        /// <summary>
        /// Width value.
        /// </summary>
        private int maxWidth;

        /// <summary>
        /// Drop down button area.
        /// </summary>
        private RectangleF buttonRect;

        /// <summary>
        /// Arrow area.
        /// </summary>
        private RectangleF arrowRect;

        /// <summary>
        /// Text area.
        /// </summary>
        private Rectangle textRect;

        /// <summary>
        /// Mouse over state.
        /// </summary>
        private bool mouseOver;

        /// <summary>
        /// Pressed state.
        /// </summary>
        private bool pressed;

        /// <summary>
        /// Index of the hovered item.
        /// </summary>
        private int selectedHoverItem;

        /// <summary>
        /// Set the drop down items style.
        /// </summary>
        [Browsable(false)]
        public new DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }

            set
            {
                // OwnerDrawVariable is silently ignored, so per-item heights from OnMeasureItem
                // never take effect.
                if (value != DrawMode.OwnerDrawVariable)
                {
                    base.DrawMode = value;
                }
            }
        }

        /// <summary>
        /// Set the drop down button style.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(ComboBoxStyle.DropDownList)]
        public new ComboBoxStyle DropDownStyle
        {
            get
            {
                return base.DropDownStyle;
            }

            set
            {
                // Simple is silently ignored because the painting assumes a single-line box with a
                // drop-down button.
                if (value != ComboBoxStyle.Simple)
                {
                    base.DropDownStyle = value;
                }
            }
        }

        /// <summary>
        /// Integral height property.
        /// </summary>
        [Browsable(false)]
        public new bool IntegralHeight
        {
            get
            {
                return base.IntegralHeight;
            }

            set
            {
                base.IntegralHeight = value;
            }
        }

        /// <summary>
        /// Delegate used by the HoverItemChanged event.
        /// </summary>
        /// <param name="index">Index.</param>
        public delegate void IndexChangedEventHandler(int index);

        /// <summary>
        ///  Hover item changed.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        public event IndexChangedEventHandler HoverItemChanged;

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        [Browsable(false)]
        public new Color BackColor { get; set; } = SystemColors.Control;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBox"/> class.
        /// </summary>
        public ComboBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initialize the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.Font = Fonts.Normal;
            this.IntegralHeight = false;
            this.Sorted = false;
            this.selectedHoverItem = -1;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            base.DrawMode = DrawMode.OwnerDrawFixed;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.BackColor = Color.Transparent;
            this.CalcRectangles();
        }

        /// <summary>
        /// Raises the Resize event.
        /// </summary>
        /// <param name="e">An EventArgs containing information about the event.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The button, arrow and text areas are fixed pixel offsets from the client size, so
            // they must be rebuilt after every resize.
            this.CalcRectangles();
        }

        /// <summary>
        /// Raises the MeasureItem event.
        /// </summary>
        /// <param name="e">An MeasureItemEventArgs containing information about the event.</param>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index > -1)
            {
                StringFormat format = new StringFormat(StringFormat.GenericTypographic)
                {
                    Trimming = StringTrimming.None
                };
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                // XOR toggles LineLimit. GenericTypographic does not set it, so this switches it
                // on; applying the line again would switch it back off.
                format.FormatFlags ^= StringFormatFlags.LineLimit;
                format.FormatFlags |= StringFormatFlags.NoWrap;

                SizeF size = this.CreateGraphics().MeasureString(
                    this.Items[e.Index].ToString(),
                    this.Font,
                    (PointF)e.Graphics.RenderingOrigin,
                    format);

                this.maxWidth = Math.Max(this.maxWidth, (int)size.Width);
                // Only read when DrawMode is OwnerDrawVariable. The DrawMode setter refuses that
                // value, so in practice each row keeps the fixed item height.
                e.ItemHeight = (int)size.Height;
            }

            base.OnMeasureItem(e);
        }

        /// <summary>
        /// On measurement.
        /// </summary>
        private void OnMeasureItem()
        {
            if (this.Items.Count > 0)
            {
                // Implemented to ensure that we get the width of the widest item in the drop down.
                for (int i = 0; i < this.Items.Count; i++)
                {
                    StringFormat format = new StringFormat(StringFormat.GenericTypographic)
                    {
                        Trimming = StringTrimming.None
                    };
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    format.FormatFlags ^= StringFormatFlags.LineLimit;
                    format.FormatFlags |= StringFormatFlags.NoWrap;

                    // Measured against a 400-pixel layout width with no wrapping, so each width
                    // comes from the text itself.
                    Graphics graphics = this.CreateGraphics();
                    SizeF size = graphics.MeasureString(this.Items[i].ToString(), this.Font, 400, format);
                    graphics.Dispose();
                    format.Dispose();
                    this.maxWidth = Math.Max(this.maxWidth, (int)size.Width);
                }
            }
        }

        /// <summary>
        /// Raises the DrawItem event.
        /// </summary>
        /// <param name="e">A DrawItemEventArgs containing information about the event.</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // An item counts as normal only when it is neither focused nor selected. Either state
            // paints it with the orange highlight and reports it as hovered.
            bool normalItem = ((e.State & DrawItemState.Focus) | (e.State & DrawItemState.Selected)) == 0;

            Color backColor = normalItem ? Color.White : Colors.LightOrange;
            // Raised only while a subscriber exists and only when the highlighted index differs
            // from the last one reported. Back on a plain item, the remembered index is kept, so
            // returning to the same item raises nothing.
            if (!normalItem && e.Index != this.selectedHoverItem && this.HoverItemChanged != null)
            {
                this.selectedHoverItem = e.Index;
                this.HoverItemChanged(this.selectedHoverItem);
            }

            using (Brush backgroundBrush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
            }

            if (e.Index > -1)
            {
                bool disabled = this.IsItemDisabled(e.Index);
                Font font = e.Font;
                // Disabled items are only greyed here. Selecting them is prevented in
                // OnSelectedIndexChanged, not at drawing time.
                Color foreColor = disabled ? Color.Gray : this.ForeColor;

                string text = this.Items[e.Index].ToString();
                Shapes.DrawText(
                    e.Graphics,
                    e.Bounds,
                    text,
                    font,
                    HorizontalAlignment.Left,
                    foreColor,
                    this.Enabled,
                    true);
            }
            else
            {
                Shapes.DrawText(
                    e.Graphics,
                    e.Bounds,
                    this.Text,
                    this.Font,
                    HorizontalAlignment.Left,
                    this.ForeColor,
                    this.Enabled,
                    true);
            }
        }

        /// <summary>
        /// Determine if item is disabled.
        /// </summary>
        /// <param name="itemIndex">Item index.</param>
        /// <returns>Return the state.</returns>
        public virtual bool IsItemDisabled(int itemIndex)
        {
            return false;
        }

        /// <summary>
        /// Raises the DropDown event.
        /// </summary>
        /// <param name="e">An EventArgs containing information about the event.</param>
        protected override void OnDropDown(EventArgs e)
        {
            // The width is measured again on every opening because maxWidth only grows. It is
            // never reset, so a long entry that was later removed still widens the list.
            this.OnMeasureItem();
            // maxWidth is capped at the current DropDownWidth before it is used. Because
            // DropDownWidth is then set to maxWidth plus padding, the list can grow by at most
            // that padding on each opening.
            if (this.maxWidth > this.DropDownWidth)
            {
                this.maxWidth = this.DropDownWidth;
            }

            this.pressed = true;
            // The list is at least as wide as the control, and otherwise the widest text plus the
            // 18-pixel button width. Another 18 pixels are added for the scroll bar when
            // Items.Count exceeds MaxDropDownItems. For example, text 150 wide with more items
            // than MaxDropDownItems gives 186.
            this.DropDownWidth = Math.Max(
                this.Width,
                this.maxWidth + 18 + (this.Items.Count > this.MaxDropDownItems ? 18 : 0));
            this.Invalidate();
            base.OnDropDown(e);
        }

        /// <summary>
        /// Raises the Paint event.
        /// </summary>
        /// <param name="e">A PaintEventArgs containing information about the event.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Both the white fill and the dark green outline drawn last use this path with 3-pixel
            // corners, so the frame is painted over the button and the text.
            GraphicsPath path = Shapes.GetRectanglePath(this.ClientRectangle, Corners.All, 3);
            e.Graphics.FillPath(Brushes.White, path);

            // Pressed takes priority over hover. Both return to the plain green gradient when the
            // mouse leaves or the list closes.
            if (this.pressed && this.Enabled)
            {
                Shapes.DrawGradientRectangle(
                    e.Graphics,
                    this.buttonRect,
                    Corners.TopRight | Corners.BottomRight,
                    2,
                    Color.DarkOrange,
                    Color.Orange,
                    -90);
            }
            else if (this.mouseOver && this.Enabled)
            {
                Shapes.DrawGradientRectangle(
                    e.Graphics,
                    this.buttonRect,
                    Corners.TopRight | Corners.BottomRight,
                    2,
                    Color.Orange,
                    Color.FromArgb(255, 192, 46),
                    -90);
            }
            else
            {
                Shapes.DrawGradientRectangle(
                    e.Graphics,
                    this.buttonRect,
                    Corners.TopRight | Corners.BottomRight,
                    2,
                    Colors.GreenDarkB,
                    Colors.GreenDark,
                    -90);
            }

            Shapes.DrawArrow(e.Graphics, this.arrowRect, ArrowDirection.Down, Color.White);

            if (this.Enabled)
            {
                // The reflex highlight is drawn only when enabled. A disabled control gets a
                // translucent white overlay on the button instead.
                Shapes.DrawMediumReflex(
                    e.Graphics,
                    this.buttonRect,
                    2,
                    Colors.WhiteTransparent,
                    Colors.WhiteTransparentLight,
                    90);
            }
            else
            {
                Shapes.DrawRectangle(
                    e.Graphics,
                    this.buttonRect,
                    Corners.TopRight | Corners.BottomRight,
                    2,
                    Colors.WhiteDisabled);
            }

            Shapes.DrawText(
                e.Graphics,
                this.textRect,
                this.Text,
                this.Font,
                HorizontalAlignment.Left,
                this.ForeColor,
                this.Enabled,
                true);

            using (Pen pen = new Pen(Colors.GreenDark))
            {
                e.Graphics.DrawPath(pen, path);
            }
            path.Dispose();
        }

        /// <summary>
        /// Raises the MouseLeave event.
        /// </summary>
        /// <param name="e">An EventArgs containing information about the event.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.mouseOver = false;
            this.pressed = false;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Raises the DropDownClosed event.
        /// </summary>
        /// <param name="e">An EventArgs containing information about the event.</param>
        protected override void OnDropDownClosed(EventArgs e)
        {
            this.pressed = false;
            this.mouseOver = false;
            // Refresh repaints at once, so the pressed orange button does not stay visible after
            // the list closes.
            this.Refresh();
            base.OnDropDownClosed(e);
        }

        /// <summary>
        /// Recalculates rectangles.
        /// </summary>
        private void CalcRectangles()
        {
            this.buttonRect = this.ClientRectangle;

            // 18 matches the button padding added to DropDownWidth in OnDropDown.
            this.buttonRect.Width = 18;
            this.buttonRect.Offset(this.ClientRectangle.Width - this.buttonRect.Width, 0);

            this.arrowRect = this.buttonRect;
            this.arrowRect.Height = 4;
            this.arrowRect.Width = 7;
            // The 7x4 arrow is centred in the button. With a 21-pixel client height that places it
            // at (5.5, 8.5) from the button corner.
            this.arrowRect.Offset((this.buttonRect.Width - this.arrowRect.Width) / 2, (this.buttonRect.Height - this.arrowRect.Height) / 2);

            this.textRect = this.ClientRectangle;
            this.textRect.Width -= 18;
            // The text stays clear of the button and gets 3 pixels of horizontal and 2 of vertical
            // inset.
            this.textRect.Inflate(-3, -2);
        }

        /// <summary>
        /// Raises the SelectedIndexChanged event.
        /// </summary>
        /// <param name="e">An EventArgs containing information about the event.</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            int index = this.SelectedIndex;

            // With no selection (-1) the base event is never raised, so SelectedIndexChanged
            // subscribers are not told when the list is cleared.
            if (index >= 0)
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    // Only the candidate index is tested, and the loop runs at most Items.Count
                    // times, so with three items and 1 and 2 disabled a pick of 1 moves to 2, then
                    // wraps to 0 and stays there. If every item is disabled, the index ends where
                    // it started, one full lap later.
                    if (this.IsItemDisabled(index))
                    {
                        index = (index + 1) % this.Items.Count;
                    }
                }

                // Assigning a new SelectedIndex raises this handler again, which tells the
                // subscribers once, for the index the selection moved to.
                if (index != this.SelectedIndex)
                    this.SelectedIndex = index;
                else
                    base.OnSelectedIndexChanged(e);
            }
        }

        /// <summary>
        /// Reloads the combobox.
        /// </summary>
        public virtual void Reload()
        {
            this.RefreshItems();
        }
    }
}
