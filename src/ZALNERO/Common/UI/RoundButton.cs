using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Provides a Windows Button (push button) control.
	/// </summary>
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.RoundButton.bmp")]
	public class RoundButton : ButtonBase, IButtonControl
	{
		#region fields
		bool pressed;
		bool paintHighlight;
		/// <summary>
		/// The face circle sits 3 px inside each client edge.
		/// </summary>
		const int inflation = -3;
		/// <summary>
		/// Rebuilt on every paint and then assigned as the control's Region.
		/// </summary>
		Region r;
		Rectangle innerRectangle;
		Rectangle shadowRectangle;
		Color transColor;
		Rectangle imageRectangle;
		bool isDefault;
		bool isChecked; 
		HotkeyPrefix hotkeyPrefix = HotkeyPrefix.Show;
		Image checkedImage;
		Image uncheckedImage;
		#endregion

		#region properties

		/// <summary>
		/// Hide the System Backgroundimage and use a image property
		/// </summary>
		/// <remarks>Visible in property window and smart designer brings nothing to our workflow</remarks>
		[Browsable(false)]
		[Description("Please use Image property")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Image BackgroundImage { get { return Image; } set { Image = value; } }
		/// <summary>
		/// Get or set the checkstate of the control
		/// </summary>
		/// <remarks>We need to update the image too, so we wrote this accessor</remarks>
		[Description("The checkstate for the button")]
		[Browsable(true)]
		[Category("Appearance")]
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (value != isChecked)
				{
					isChecked = value;

					// CheckedChanged fires only when the state becomes true, while
					// CheckedStateChanged fires on every change. Both fire before the image swap.
					if (value && CheckedChanged != null)
						CheckedChanged(this, new EventArgs());

					if (CheckedStateChanged != null)
						CheckedStateChanged(this, new EventArgs());

					// Images are swapped only after Initialize has supplied both of them.
					if (checkedImage != null && uncheckedImage != null)
						Image = Checked ? checkedImage : uncheckedImage;
				}
			}
		}
		/// <summary>
		/// Hide the Enabled value of the base, we need this property!
		/// </summary>
		/// <remarks>Otherwise the Opacity value for the paintings of the control would be overwritten by the base class</remarks>
		[Browsable(true)]
		[DefaultValue(true)]
		[Description("True if Enabled")]
		[Category("Behavior")]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		/// <summary>
		/// Changes the value of the height field of the control
		/// </summary>
		/// <remarks>This should be documented in intelli-sense</remarks>
		[Browsable(true)]
		[DefaultValue(40)]
		[Description("Control Height")]
		[Category("Layout")]
		public new int Height
		{
			get { return base.Height; }
			set { base.Height = value; }
		}
		/// <summary>
		/// Set the Style of the Hotkey
		/// </summary>
		/// <remarks>The control can have shortcuts</remarks>
		[Browsable(true)]
		[DefaultValue(typeof(HotkeyPrefix), "Show")]
		[Description("Set the style of the HotkeyPrefix")]
		[Category("Appearance")]
		public HotkeyPrefix Hotkey
		{
			get { return hotkeyPrefix; }
			set
			{
				hotkeyPrefix	= value;
				Invalidate();
			}
		}
		/// <summary>
		/// Get or set the color that will be handled as transparent from the image
		/// </summary>
		/// <remarks>TransparentColor will only work with bitmaps, because we need the knowledge about all the pixel</remarks>
		[Browsable(true)]
		[DefaultValue(typeof(Color), "Empty")]
		[Description("Set transparent color for Bitmap only")]
		[Category("Appearance")]
		public Color ImageTransparentColor
		{
			get { return transColor; }
			set
			{
				transColor = value;
				Invalidate();
			}
		}
		/// <summary>
		/// Hide the minimum size of the base because of dangerous on small controls don't want to set this property
		/// </summary>
		/// <remarks>Visible in Smartdesigner and property window, brings us nothing</remarks>
		[Browsable(true)]
		[DefaultValue(typeof(Size), "20,20")]
		[Description("Minimum Control Size")]
		[Category("Layout")]
		public new Size MinimumSize { get { return base.MinimumSize; } set { base.MinimumSize = value; } }
		/// <summary>
		/// Hide the size value of the base, we need to set this property at the constructor
		/// </summary>
		/// <remarks>Visible in Smart designer and property window, don't want to set this property, it might change at any time</remarks>
		[Browsable(true)]
		[DefaultValue(typeof(Size), "40,40")]
		[Description("Control Size")]
		[Category("Layout")]
		public new Size Size { get { return base.Size; } set { base.Size = value; } }
		/// <summary>
		/// Hide the base text property because we don't want to paint anything other than a image
		/// </summary>
		[Browsable(false)]
		[DefaultValue("")]
		[Description("Set the text property")]
		[Category("Appearance")]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new string Text { get; set; }
		/// <summary>
		/// Hide the width of the base
		/// </summary>
		/// <remarks>We need to set this value in our constructor, and want to use Button1.Width = xx OR Button1.Size = Size(XX,XX)</remarks>
		[Browsable(true)]
		[DefaultValue(40)]
		[Description("Control Width")]
		[Category("Layout")]
		public new int Width { get { return base.Width; } set { base.Width = value; } }
		/// <summary>
		/// Set the background color
		/// </summary>
		/// <remarks>Hides the value in the intelli sense because it is a round control, color will be transparent</remarks>
		[Browsable(false)]
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Transparent")]
		[Description("This property is not relevant for this control")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Color BackColor { get; set; } = Color.Transparent;
		#endregion 

		#region methods
		/// <summary>
		/// Constructor for the button
		/// </summary>
		/// <remarks>We need to set some default values and define some settings to make our button easier to use</remarks>
		public RoundButton()
			:base()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Initialize the settings and default values for our user defined control
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			Name			= "RoundButton";

			SetStyle(		ControlStyles.ResizeRedraw
						|	ControlStyles.AllPaintingInWmPaint
						|	ControlStyles.UserPaint
						|	ControlStyles.OptimizedDoubleBuffer
						|	ControlStyles.SupportsTransparentBackColor , true);
			SetStyle(ControlStyles.ContainerControl, false);

			Width			= 40;
			Height			= 40;

			Resize			+= new EventHandler(Button_Resize);

			base.BackgroundImage	= null;
			base.BackColor		= Color.Transparent; // Hide() + transparent == visible, so we need do it this way
			CalcRectangles();
		}
		/// <summary>
		/// Property for retrieving or setting info about the Result of the button
		/// </summary>
		/// <remarks>Sets the dialogresult of the parent form when the button is clicked</remarks>
		[Browsable(true)]
		[DefaultValue(DialogResult.None)]
		[Description("The returned dialogresult")]
		[Category("Behavior")]
		public DialogResult DialogResult { get; set; }
		/// <summary>
		/// Forces a click of the control
		/// </summary>
		/// <remarks>Should be used if we need to testclick except of sending a fake Mouse event</remarks>
		public void PerformClick()
		{
			// Disabled or unselectable buttons ignore keyboard, mnemonic and programmatic clicks.
			if (CanSelect && Enabled)
				OnClick(EventArgs.Empty);
		}
		/// <summary>
		/// Changes the default state of the control
		/// </summary>
		/// <remarks>If the control is a defaultvalue, it will be touched by RETURN key</remarks>
		/// <param name="value">New state for the default switch</param>
		public void NotifyDefault(bool value)
		{
			// Called by the form when this button becomes or stops being its accept button.
			isDefault	= value;
			Invalidate();
		}
		#endregion

		#region eventhandlers
		/// <summary>
		/// Event that occurs if the resize event of the base control is called
		/// </summary>
		/// <remarks>Each resizing call will require a recalculation of the control, if the is user defined</remarks>
		/// <param name="sender">Required but unused.</param>
		/// <param name="e">Required but unused.</param>
		void Button_Resize(object sender, EventArgs e)
		{
			CalcRectangles();
		}
		/// <summary>
		/// Calculates the clientRectangles
		/// </summary>
		/// <remarks>Not neccessary for round controls, but for a better layout if the user defines a new size, we need
		/// the internal values. Replaces the anchor property (not visible but exist), that will not work on round controls.(bad layout)</remarks>
		private void CalcRectangles()
		{
			// Example at 40x40: the inner rectangle is (3,3,34,34) and the shadow is (3,3,36,36).
			innerRectangle			= ClientRectangle;
			innerRectangle.Inflate(inflation, inflation);

			shadowRectangle			= ClientRectangle;
			shadowRectangle.Inflate(inflation + 1, inflation + 1);
			shadowRectangle.Offset(1, 1);

			// Image: inset 4 gives (4,4,32,32), then Width/6 = 6 by integer division gives
			// (10,10,20,20).
			imageRectangle			= ClientRectangle;
			imageRectangle.Inflate(inflation - 1, inflation - 1);
			
			imageRectangle.Inflate(-Width / 6	, -Height / 6);
		}
		/// <summary>
		/// Pack two images (bitmaps) into a radiobutton (don't forget to set the checked state in the property window!)
		/// </summary>
		/// <param name="chkImage">The image that will be shown, when the state of the control is checked</param>
		/// <param name="unchkImage">The image that will be shown in the unchecked state</param>
		public void Initialize(Image chkImage, Image unchkImage)
		{
			// No events are raised here. The shown image just follows the current Checked state.
			checkedImage				= chkImage;
			uncheckedImage				= unchkImage;
			Image						= Checked ? chkImage : unchkImage;
		}
		/// <summary>
		/// Method resposible for painting the background of the control
		/// </summary>
		/// <param name="g">Devicecontext of the available space of the class that wants to paint itself</param>
		private void PaintBackground(Graphics g)
		{
			GraphicsPath backgroundPath			= new GraphicsPath();
			backgroundPath.AddEllipse(innerRectangle);

			// For a path gradient, position 0 is the outline and 1 the centre. The state colour
			// therefore forms a narrow ring just inside the rim and fades to near-white toward the
			// middle.
			PathGradientBrush backgroundBrush	= new PathGradientBrush(backgroundPath);
			backgroundBrush.WrapMode			= WrapMode.Tile;

			ColorBlend colors					= new ColorBlend(3);
			Color centerColor					= Color.FromArgb(181, 201, 203);

			// Pressed takes priority over hover, and a disabled button always keeps the neutral
			// colour.
			if (pressed && Enabled)
				centerColor						= Color.DarkOrange;
			else if (paintHighlight && Enabled)
				centerColor						= Color.Orange;

			colors.Colors						= new Color[]{	Color.Transparent, 
																centerColor, 
																Color.FromArgb(246, 249, 251)};

			colors.Positions					= new float[]{0, .05f, 1};
			backgroundBrush.InterpolationColors	= colors;

			g.FillPath(backgroundBrush, backgroundPath);
			backgroundBrush.Dispose();

			// Calculate your Region
			r.Union(backgroundPath);
			backgroundPath.Dispose();
		}
		/// <summary>
		/// Method that paints the current image
		/// </summary>
		/// <param name="g">The devicecontext of the client space</param>
		private void PaintImage(Graphics g)
		{
			if (Image != null || (ImageIndex != -1 && ImageList != null))
			{
				Image img = Image != null ? Image : ImageList.Images[ImageIndex];

				Shapes.DrawImage(g, imageRectangle, img, ImageAlign, true, transColor);
			}
		}
		/// <summary>
		/// Method resposible for painting the drop shadow
		/// </summary>
		/// <param name="g">Devicecontext of the available space of the class that wants to paint itself</param>
		private void PaintShadow(Graphics g)
		{
			// While pressed, the shadow grows to the client area inset by 1 and loses its offset.
			Rectangle rect		= shadowRectangle;

			if (pressed)
			{
				rect			= ClientRectangle;
				rect.Inflate(-1, -1);
			}

			GraphicsPath shadowPath	= new GraphicsPath();
			shadowPath.AddEllipse(rect);

			if (Enabled)
				Shapes.DrawSimpleShadow(g, shadowPath, Color.FromArgb(60, Color.DarkSlateGray));

			// The region comes from the shadow outline even when disabled, where no shadow is
			// drawn.
			r.Dispose();
			r					= new Region(shadowPath);
			shadowPath.Dispose();
		}
		public event EventHandler CheckedChanged;
		public event EventHandler CheckedStateChanged;

		/// <summary>
		/// The paint method
		/// </summary>
		/// <param name="e">Informations for painting</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			// PaintShadow replaces this with its own region.
			r						= new Region();

			e.Graphics.SmoothingMode= SmoothingMode.AntiAlias;

			// Back-to-front order: shadow, face, reflex, image, then a translucent gradient over
			// the image.
			PaintShadow(e.Graphics);
			PaintBackground(e.Graphics);
			PaintReflex(e.Graphics);
			PaintImage(e.Graphics);
			PaintGradient(e.Graphics);

			// Clips drawing and mouse hits to the union of the shadow and face circles, so clicks
			// outside them miss the button.
			Region					= r;
		}
		/// <summary>
		/// Method that will not paint the backgound of the control
		/// </summary>
		/// <remarks>If enabled the backgound won't be transparent</remarks>
		/// <param name="pevent">empty</param>
		protected override void OnPaintBackground(PaintEventArgs pevent) { }
		/// <summary>
		/// Event handler for the MouseUp event
		/// <remarks>We change the state of the control so the button can be shown depressed</remarks>
		/// </summary>
		/// <param name="e">information about the mousebutton</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				pressed = false;
				Invalidate();
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Event handler for the MouseDown event
		/// <remarks>We change the state of the control so the button will shown pressed</remarks>
		/// </summary>
		/// <param name="e">information about the mousebutton</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				pressed = true;
				Invalidate();
			}
			base.OnMouseDown(e);
		}
		/// <summary>
		/// Event handler for the MouseLeave event
		/// <remarks>The mouse cursor has gone, so we can forget the highlighting</remarks>
		/// </summary>
		/// <param name="e">empty event information</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			paintHighlight		= false;
			Invalidate();

			base.OnMouseLeave(e);
		}
		/// <summary>
		/// Event handler for the MouseEnter event
		/// <remarks>The mouse cursor entered the control area, so we must force the highlighting</remarks>
		/// </summary>
		/// <param name="e">empty event information</param>
		protected override void OnMouseEnter(EventArgs e)
		{
			paintHighlight		= true;
			Invalidate();

			base.OnMouseEnter(e);
		}
		/// <summary>
		/// Clicks the button when Return or Space is pressed
		/// </summary>
		/// <param name="ke">information about the keys have been pressed</param>
		protected override void OnKeyDown(KeyEventArgs ke)
		{
			// KeyData must match exactly, so Return or Space with any modifier does not click.
			if (ke.KeyData == Keys.Return || ke.KeyData == Keys.Space)
			{
				PerformClick();
			}

			base.OnKeyDown(ke);
		}
		/// <summary>
		/// Event handler for the mnemonic event
		/// <remarks>On a matching mnemonic we just call a click</remarks>
		/// </summary>
		/// <param name="charCode">charactercode for the key that have been pressed (alt steering)</param>
		/// <returns>true if something changed, else false</returns>
		protected override bool ProcessMnemonic(char charCode)
		{
			// Matched against base.Text, not the hiding Text property, whose value never reaches
			// the base control.
			if (Control.IsMnemonic(charCode, base.Text))
			{
				PerformClick();
				return true;
			}

			return base.ProcessMnemonic(charCode);
		}
		/// <summary>
		/// Event handler for the click event
		/// <remarks>Sets the dialogresult of the parent form, if one is given</remarks>
		/// </summary>
		/// <param name="e">stats for the clickevent that have orginated</param>
		protected override void OnClick(EventArgs e)
		{
			// Assigning the form's DialogResult closes a modal dialog. None leaves the form
			// untouched.
			if (Parent != null && DialogResult != DialogResult.None)
				FindForm().DialogResult = DialogResult;
			
			base.OnClick(e); // And execute your button's code: eg a message box
		}
		/// <summary>
		/// Paints the reflection
		/// </summary>
		/// <param name="g">Devicecontext of the client space</param>
		private void PaintReflex(Graphics g)
		{
			if (Enabled)
				PaintLargeMedium(g);
			else
				PaintDisabled(g);
		}
		/// <summary>
		/// Paints the large reflex
		/// </summary>
		/// <remarks>Is called when the control is not disabled</remarks>
		/// <param name="g">Devicecontext of the client space</param>
		private void PaintLargeMedium(Graphics g)
		{
			// The gloss is a crescent between the circle's upper half and the upper half of a flat
			// band centred on the middle line.
			Rectangle reflex			= innerRectangle;

			GraphicsPath largeArc		= new GraphicsPath();
			largeArc.AddArc(reflex, 0, -180);

			// Example with inner (3,3,34,34): y goes to 20, then 20 - 34/8 = 16, and the height
			// becomes 34/4 = 8.
			reflex.Offset(0, reflex.Height / 2);
			reflex.Offset(0, -reflex.Height / 8);
			reflex.Height				= reflex.Height / 4;

			// the 2nd arc
			largeArc.AddArc(reflex, -180, -180);

			using (LinearGradientBrush lgb = new LinearGradientBrush(largeArc.GetBounds(),
							Color.FromArgb(90, Color.White),
							Color.FromArgb(60, Color.White),
							-90))
			{
				g.FillPath(lgb, largeArc);
			}

			largeArc.Dispose();
		}
		/// <summary>
		/// How the button looks when it's disabled?
		/// </summary>
		/// <param name="g">Devicecontext of the client space</param>
		private void PaintDisabled(Graphics g)
		{
			// A disabled button gets this dark overlay in place of the reflex; the final gradient
			// is still drawn over it.
			using (LinearGradientBrush lgb = new LinearGradientBrush(this.ClientRectangle,
						Color.FromArgb(100, Color.Black),
						Color.FromArgb(100, Color.LightGray),
						90f))
			{
				g.FillEllipse(lgb, innerRectangle);
			}
		}
		/// <summary>
		/// Gradient paints the inner area of the control
		/// </summary>
		/// <param name="g"></param>
		private void PaintGradient(Graphics g)
		{
			using (LinearGradientBrush lgb = new LinearGradientBrush(this.ClientRectangle,
								Color.FromArgb(60, Color.White),
								Color.FromArgb(20, Color.Black),
								90))
			{
				g.FillEllipse(lgb, innerRectangle);
			}
		}
		#endregion
	}
}
