namespace ZALNERO.Common.UI
{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using ZALNERO.Common.UI.Logic;

	#endregion

	/// <summary>Represents a user control which appears as a button
	/// which is independant of the operative system buttons visual style,
	/// and as so it can be totally made by hand.</summary>
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.IconButton.bmp")]
	[DefaultProperty("Image")]
	[DefaultEvent("Click")]
	public class IconButton : ButtonBase, IButtonControl
	{
		#region Constants and Fields

		/// <summary>
		/// If true, there is a mouse left button pressed over the control
		/// </summary>
		private bool pressed;

		/// <summary>
		/// If true we need to paint an mouse entered effect
		/// </summary>
		private bool paintHighlight;
		/// <summary>
		/// Default button font
		/// </summary>
		private const string buttonFont = "Tahoma, 11px";
		/// <summary>
		/// Is the button the form's default
		/// </summary>
		private bool isDefault;
		private HotkeyPrefix hotkeyPrefix;

		private Color transColor;

		private Rectangle innerRectangle;
		private Rectangle imageRectangle;
		private Rectangle shadowRectangle;
		private Bitmap shadowBitmap;
		private bool autoSize;


		#endregion

		/// <summary>
		/// Gets or sets if the control is resized according to contents
		/// </summary>
		[Localizable(true)]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool AutoSize
		{
			get
			{
				return this.autoSize;
			}

			set
			{
				if (this.autoSize == value)
				{
					return;
				}


				this.autoSize = value;
				this.CalcAutoSize();
				// Refresh repaints at once instead of queuing an invalidation, so the new size is
				// drawn before AutoSizeChanged is raised.
				this.Refresh();
				this.OnAutoSizeChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the return value of the control once its parent
		/// form is closed
		/// </summary>
		[Browsable(true)]
		[Category("Behavior")]
		[Description("The returned dialogresult")]
		[DefaultValue(DialogResult.None)]
		public DialogResult DialogResult
		{
			get;
			set;
		}

		/// <summary>
		/// Gets/sets if the button is enabled or disabled
		/// </summary>
		[Browsable(true)]
		[Category("Behavior")]
		[Description("True if Enabled")]
		[DefaultValue(true)]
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

		/// <summary>
		/// Gets/sets the font of the text in the button
		/// </summary>
		[Browsable(false)]
		[Category("Appearance")]
		[Description("The Font used on the button")]
		[DefaultValue(typeof(Font), buttonFont)]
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

		/// <summary>
		/// Gets/sets the fore color of the control
		/// </summary>
		[Browsable(false)]
		[Category("Appearance")]
		[Description("The text color used on the button")]
		[DefaultValue(typeof(Color), "White")]
		public new Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}

			set
			{
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets/sets the height of the control
		/// </summary>
		[Browsable(true)]
		[Category("Layout")]
		[Description("Control Height")]
		[DefaultValue(24)]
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

		[Browsable(false)]
		[Category("Appearance")]
		[Description("Set the style of the HotkeyPrefix")]
		[DefaultValue(typeof(HotkeyPrefix), "Show")]
		public HotkeyPrefix Hotkey
		{
			get
			{
				return this.hotkeyPrefix;
			}

			set
			{
				this.hotkeyPrefix = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets/sets the image displayed by the control
		/// </summary>
		public new Image Image
		{
			get
			{
				return base.Image;
			}

			set
			{
				base.Image = value;
				// The shadow is rebuilt on every image change. The cast requires the image to be a
				// Bitmap; any other Image type throws InvalidCastException.
				if (this.shadowBitmap != null)
				{
					this.shadowBitmap.Dispose();
				}
				this.shadowBitmap = Filters.ConvertToMonocrome((Bitmap)value, Colors.ShadowDark);
			}
		}

		/// <summary>
		/// Gets/sets the image index for the image of this control
		/// </summary>
		public new int ImageIndex
		{
			get
			{
				return base.ImageIndex;
			}

			set
			{
				base.ImageIndex = value;

				// Without an image list the shadow bitmap is left as it was. Index -1 clears it; any
				// other index outside the list makes the collection indexer throw.
				if (this.ImageList != null)
				{
					if (value != -1 && this.ImageList.Images[value] != null && this.Image != null)
					{
						this.shadowBitmap = Filters.ConvertToMonocrome((Bitmap)this.ImageList.Images[value], Colors.ShadowDark);
					}
					else
					{
						this.shadowBitmap = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets/sets the key for the image of this control
		/// </summary>
		public new string ImageKey
		{
			get
			{
				return base.ImageKey;
			}

			set
			{
				base.ImageKey = value;

				// A key the list does not hold, or a button without an image, clears the shadow.
				// Without an image list the shadow is left as it was.
				if (this.ImageList != null)
				{
					if (this.ImageList.Images[value] != null && this.Image != null)
					{
						this.shadowBitmap = Filters.ConvertToMonocrome((Bitmap)this.ImageList.Images[value], Colors.ShadowDark);
					}
					else
					{
						this.shadowBitmap = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets/sets the transparent color to use for a Bitmap
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set transparent color for Bitmap only")]
		[DefaultValue(typeof(Color), "Empty")]
		public Color ImageTransparentColor
		{
			get
			{
				return this.transColor;
			}

			set
			{
				this.transColor = value;
				// Transparency is applied in place to the image held at this moment. An image
				// assigned later is not made transparent, and the shadow bitmap is not rebuilt
				// from the changed image.
				MakeTransParent(this.Image, this.transColor);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets/sets the space between controls
		/// </summary>
		[Browsable(true)]
		[Category("Layout")]
		[Description("Gets or sets the space between controls.")]
		[DefaultValue(typeof(Padding), "3,3,3,3")]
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

		/// <summary>
		/// Gets/sets the control size
		/// </summary>
		[Browsable(true)]
		[Category("Layout")]
		[Description("Control Size")]
		[DefaultValue(typeof(Size), "24,24")]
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

		/// <summary>
		/// Gets/sets the text displayed in the button
		/// </summary>
		[Browsable(false)]
		[Category("Appearance")]
		[Description("Set the text property")]
		[DefaultValue("")]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new string Text
		{
			get
			{
				return base.Text;
			}

			set
			{
				// Appending an empty string turns null into "", so base.Text never receives null.
				base.Text = value + string.Empty;
			}
		}

		/// <summary>
		/// Gets/sets the width of the control
		/// </summary>
		[Browsable(true)]
		[Category("Layout")]
		[Description("Control Width")]
		[DefaultValue(24)]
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

		/// <summary>
		/// Hidden property for consistence
		/// </summary>
		[Browsable(false)]
		[Category("Appearance")]
		[Description("This property is not relevant for this control")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(typeof(Color), "Transparent")]
		public new Color BackColor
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

		/// <summary>
		/// Hidden property for consistence
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}

			set
			{
				base.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Hidden property for consistence
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new FlatStyle FlatStyle
		{
			get
			{
				return base.FlatStyle;
			}

			set
			{
				base.FlatStyle = value;
			}
		}

		/// <summary>
		/// Hidden property for consistence
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new TextImageRelation TextImageRelation
		{
			get
			{
				return base.TextImageRelation;
			}

			set
			{
				base.TextImageRelation = value;
			}
		}

		/// <summary>
		/// Hidden property for consistence
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool UseVisualStyleBackColor
		{
			get
			{
				return base.UseVisualStyleBackColor;
			}

			set
			{
				base.UseVisualStyleBackColor = value;
			}
		}

		/// <summary>
		/// The graphics path for the border of the control
		/// </summary>
		GraphicsPath borderPath = new GraphicsPath();

		/// <summary>
		/// Initializes a new instance of the <see cref="IconButton"/> class
		/// </summary>
		public IconButton()
		{
			// A default that differs from its DefaultValue attribute gets written out by the
			// designer, so defaults set here go together with those attributes.
			this.InitializeComponent();
		}

		/// <summary>
		/// Initialize the control
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "TransparentButton";

			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ContainerControl, false);
			this.SetStyle(ControlStyles.StandardDoubleClick, false);

			this.Font = Fonts.Normal;
			this.Resize += ButtonTransparent_Resize;
			this.BackColor = Color.Transparent;
			this.ForeColor = Color.White;
			this.Size = new Size(24, 24);
			this.Margin = new Padding(3, 3, 3, 3);
			this.DialogResult = DialogResult.None;
			this.transColor = Color.Empty;
			this.CalcRectangles();
		}

		/// <summary>
		/// Called when [font changed].
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);

			// Auto size follows the image only, so a new font re-applies the image size rather
			// than fitting the text.
			if (this.AutoSize)
			{
				this.CalcAutoSize();
			}

			this.Refresh();
		}

		/// <summary>
		/// Called when [text changed].
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

			if (this.AutoSize)
			{
				this.CalcAutoSize();
			}

			this.Refresh();
		}

		/// <summary>
		/// Called when [key down].
		/// </summary>
		/// <param name="ke">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		protected override void OnKeyDown(KeyEventArgs ke)
		{
			if (ke.KeyData == Keys.Return || ke.KeyData == Keys.Space)
			{
				// The click fires on key down, before the KeyDown handlers run. It fires only for
				// the bare keys, since with Shift, Ctrl or Alt held KeyData does not match.
				this.PerformClick();
			}

			base.OnKeyDown(ke);
		}

		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character.</param>
		/// <returns>
		/// true if the key was processed by the control; otherwise, false.
		/// </returns>
		protected override bool ProcessMnemonic(char charCode)
		{
			if (Control.IsMnemonic(charCode, this.Text))
			{
				this.PerformClick();
				return true;
			}

			return base.ProcessMnemonic(charCode);
		}

		/// <summary>
		/// Called when [click].
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnClick(EventArgs e)
		{
			// If dialog result is not none and ISNT designing this control (null parent), related dialog result to the control.
			if (this.Parent != null && this.DialogResult != DialogResult.None)
			{
				// The form's DialogResult is set before the Click handlers run, so they see it and
				// can still change it. On a modal form this closes the dialog once the click
				// returns.
				this.FindForm().DialogResult = this.DialogResult;
			}

			base.OnClick(e);
		}

		/// <summary>
		/// Handles the Resize event of the ButtonTransparent control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ButtonTransparent_Resize(object sender, EventArgs e)
		{
			this.CalcRectangles();
		}

		/// <summary>
		/// Called when [mouse up].
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Indicate that there is not a mouse pressed over
				this.pressed = false;
				this.Invalidate();
			}

			base.OnMouseUp(e);
		}

		/// <summary>
		/// Called when [mouse down].
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button sets or clears the pressed look.
			if (e.Button == MouseButtons.Left)
			{
				// Indicate that there is a mouse left button pressed over
				this.pressed = true;
				this.Invalidate();
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Called when [mouse leave].
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving clears only the hover state. The pressed flag changes only on mouse up or
			// down, so dragging out keeps the pressed look until release.
			this.paintHighlight = false;

			this.Invalidate();

			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Called when [mouse enter].
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnMouseEnter(EventArgs e)
		{
			this.paintHighlight = true;

			this.Invalidate();

			base.OnMouseEnter(e);
		}

		/// <summary>
		/// Perform a click programmatically
		/// </summary>
		public void PerformClick()
		{
			// Keyboard, mnemonic and programmatic clicks all pass through here, so a button that
			// cannot be selected or is disabled ignores them.
			if (this.CanSelect && this.Enabled)
			{
				this.OnClick(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Indicates if the button is the dialog's form default one
		/// </summary>
		/// <param name="value">If true, this is the form's default</param>
		public void NotifyDefault(bool value)
		{
			// The form calls this through IButtonControl when the button becomes or stops being
			// its default. Together with PerformClick and DialogResult, this lets the button serve
			// as AcceptButton or CancelButton.
			this.isDefault = value;
			this.Invalidate();
		}

		#region Paint Methods

		/// <summary>
		/// Called when [paint].
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			//// Paint Background
			base.OnPaintBackground(e);

			//// Paint the Shadow image but only if enabled and not pressed
			if (this.Enabled && !this.pressed)
			{
				// The shadow is drawn before the image so the image covers all of it except the
				// lower-right offset. It is left out while pressed so the button looks pushed in.
				Shapes.DrawImage(e.Graphics, this.shadowRectangle, this.shadowBitmap, ContentAlignment.MiddleCenter);
			}

			//// Paint the imaget using the Text align value as the Image align
			//// using the designed Image if it isn't null
			if (this.Enabled)
			{
				this.PaintImage(e.Graphics);
			}
			else
			{
				// When disabled, the monochrome shadow bitmap takes the image's place, and no
				// hover, press or border effect is drawn.
				Shapes.DrawImage(e.Graphics, this.imageRectangle, this.shadowBitmap, base.ImageAlign);
			}

			if (this.Enabled)
			{
				////=====================///
				// If highlighting the ballon
				if (this.paintHighlight && !this.pressed)
				{
					// Hover and press overlays never both draw. Hover gets the reflex shading;
					// press gets the same colours as a gradient at -90 instead of 90.
					Shapes.DrawMediumReflex(
						e.Graphics,
						this.innerRectangle,
						2,
						Colors.WhiteDisabled,
						Color.Transparent,
						90);
				}
				////=====================///
				// If pressing the ballon
				else if (this.pressed)
				{
					Shapes.DrawGradientRectangle(
						e.Graphics,
						this.innerRectangle,
						2,
						Colors.WhiteDisabled,
						Color.Transparent,
						-90);
				}

				//// Border
				if (this.paintHighlight)
				{
					// The border follows hover alone, so it also shows while pressed with the
					// pointer inside.
					using (Pen p = new Pen(Colors.GreenDarkB))
					{
						e.Graphics.DrawPath(p, this.borderPath);
					}
				}
			}
		}

		/// <summary>
		/// Called when [paint background].
		/// </summary>
		/// <param name="pevent">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		/// <summary>
		/// Sets the transparent color of the image.
		/// </summary>
		/// <param name="img">The img.</param>
		/// <param name="transparentColor">Color of the transparent.</param>
		private static void MakeTransParent(Image img, Color transparentColor)
		{
			if (img == null)
			{
				return;
			}

			// Only images whose raw format is BMP are changed, and Color.Empty means no
			// transparent color; other formats are left as they are.
			if (ImageFormat.Bmp.Equals(img.RawFormat) && transparentColor != Color.Empty)
			{
				((Bitmap)img).MakeTransparent(transparentColor);
			}
		}

		/// <summary>
		/// Calculates the size of the auto.
		/// </summary>
		private void CalcAutoSize()
		{
			// Before the handle exists this does nothing. An early AutoSize setting takes effect
			// only when a later font or text change calls this again.
			if (!this.IsHandleCreated || !this.AutoSize)
			{
				return;
			}

			SizeF size = this.CalcPreferredSize();
			this.Width = (int)size.Width;
			this.Height = (int)size.Height;
		}

		/// <summary>
		/// Calculates the size of the preferred.
		/// </summary>
		/// <returns>The size</returns>
		private SizeF CalcPreferredSize()
		{
			// The preferred size is the image size alone, with no room for text or padding.
			// Without an image the size stays as it is.
			return this.Image == null ? this.Size : this.Image.Size;
		}

		/// <summary>
		/// Paint the image
		/// </summary>
		/// <param name="g">The graphics for painting</param>
		private void PaintImage(Graphics g)
		{
			// With no image and no usable list entry, a dark grey rectangle marks the image area
			// instead.
			if (this.Image == null && (this.ImageIndex == -1 || this.ImageList == null))
			{
				Shapes.DrawRectangle(
					g,
					this.imageRectangle,
					Corners.None,
					0,
					Color.DarkGray);
				return;
			}

			// An assigned Image takes precedence over the image list entry.
			Image img = this.Image ?? this.ImageList.Images[this.ImageIndex];

			Shapes.DrawImage(
				g,
				this.imageRectangle,
				img,
				base.ImageAlign);
		}

		#endregion

		/// <summary>
		/// Calculates the rectangles used in the control
		/// </summary>
		private void CalcRectangles()
		{
			// Each rectangle nests inside the previous one. A 24x24 client area gives inner
			// (1,1,22,22), image (5,5,14,14) and shadow (7,7,14,14), so the shadow sits 2 pixels
			// down and right of the image.
			this.innerRectangle = this.ClientRectangle;
			this.innerRectangle.Inflate(-1, -1);

			this.imageRectangle = this.innerRectangle;
			this.imageRectangle.Inflate(-4, -4);

			this.shadowRectangle = this.imageRectangle;
			this.shadowRectangle.Offset(2, 2);

			// Rebuilt on every resize from the same inner rectangle and corner value 2 that the
			// overlays use.
			this.borderPath.Dispose();
			this.borderPath = Shapes.GetRectanglePath(this.innerRectangle, Corners.All, 2);
		}
	}
}
