using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;	// GrpahicsPath
using ZALNERO.Common.UI.Logic;

namespace ZALNERO.Common.UI
{
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.RadioButton.bmp")]
	public class RadioButton : System.Windows.Forms.RadioButton
	{
		#region Properties

		/// <summary>
		/// Set the apperance
		/// </summary>
		/// <remarks>We need to recalculate the control area</remarks>
		[Browsable(true)]
		[DefaultValue(typeof(Appearance), "Appearance.Normal")]
		[Description("Gets or sets the apperance")]
		[Category("Appearance")]
		public new Appearance Appearance
		{
			get { return base.Appearance; }
			set
			{
				base.Appearance = value;

				// The two appearances use different text, image and shadow rectangles, so they
				// must be recalculated on every switch.
				CalcRectangles();
				Invalidate();
			}
		}

		/// <summary>
		/// Set the backcolor property
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(typeof(Color), "Transparent")]
		[Description("Gets or sets the background color for the control.")]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary>
		/// Set the font for text painting
		/// </summary>
		/// <remarks>Better for designer interaction, because there is no difference between the normal "Font" class of .Net</remarks>
		[Browsable(true)]
		[DefaultValue(typeof(Font), "Tahoma, 11px")]
		[Description("The Font used on the button")]
		[Category("Appearance")]
		public new Font Font { get { return base.Font; } set { base.Font = value; } }
		
		// If the button has a shortcut key, shoud we display the underlining?
		private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.Show;

		/// <summary>
		/// Set the style of the HotkeyPrefix
		/// </summary>
		/// <remarks>Help the user to recognize the hotkeys, or adjust the desgin</remarks>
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

		private Bitmap shadowBitmap;

		/// <summary>
		/// Set the image property
		/// </summary>
		/// <remarks>We need to update the shadow image after we set the image</remarks>
		public new Image Image
		{
			get
			{
				return base.Image;
			}
			set
			{
				base.Image			= value;
				// The cast requires a Bitmap; any other Image type throws InvalidCastException.
				// The shadow is rebuilt only through this setter.
				shadowBitmap		= Filters.ConvertToMonocrome((Bitmap)value, Colors.ShadowDark);
			}
		}

		#region PaintType
		/// <summary>
		/// List of possible painttypes
		/// </summary>
		public enum PaintTypes
		{ 
			/// <summary>
			/// Auto is 0 and Black is 1. White is given 4 explicitly, so the values are not
			/// contiguous.
			/// </summary>
			Auto, 
			Black, 
			White = 4 
		}
		
		/// <summary>
		/// The way to paint the control
		/// </summary>
		private PaintTypes ptype = PaintTypes.Auto;

		/// <summary>
		/// Determin how the control is rendered.
		/// </summary>
		[Description("Determin how the control is rendered.")]
		[DefaultValue(typeof(PaintTypes), "Auto")]
		[Category("Appearance")]
		public PaintTypes PaintType
		{
			get { return ptype; }
			set
			{
				ptype = value;
				SetColor();
				Invalidate();
			}
		}
		#endregion

		#endregion

		#region Fields

		// States
		private bool pressed;
		private bool paintHighlight;

		// Rectangles for drawing and clicktesting
		Rectangle radioRectangle;
		Rectangle innerRectangle;
		Rectangle imageRectangle;
		Rectangle textRectangle;
		RectangleF shadowRectangle;
		private Rectangle centerRectangle;

		private const string radioFont = "Tahoma, 11px";

		#endregion

		#region Methods
		/// <summary>
		/// Constructor
		/// </summary>
		public RadioButton()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Inintialize all values
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			SetStyle(
					ControlStyles.ResizeRedraw
					| ControlStyles.AllPaintingInWmPaint
					| ControlStyles.UserPaint
					| ControlStyles.OptimizedDoubleBuffer
					| ControlStyles.ContainerControl
					| ControlStyles.SupportsTransparentBackColor
					, true);

			Font				= Fonts.Normal;
			BackColor			= Color.Transparent;
			ForeColor			= Color.White;

			Resize				+= new EventHandler(RadioButton_Resize);

			// create it all! (:|)(|:)
			CalcRectangles();

			// maybe we are in a form and need to set our color!
			ParentChanged		+= new EventHandler(RadioButton_ParentChanged);
		}
		/// <summary>
		/// Does all the recalculation of the rectangles that are used for designing and clicktesting
		/// </summary>
		private void CalcRectangles()
		{
			innerRectangle		= ClientRectangle;
			innerRectangle.Inflate(-1, -1);

			// A 12x12 radio circle placed at the middle-left of the inner area.
			radioRectangle		= Shapes.GetAlignPlacement(ContentAlignment.MiddleLeft, innerRectangle, new Size(12, 12));
			shadowRectangle		= radioRectangle;
			// The half-pixel offset needs the float rectangle. In button mode this shadow is
			// replaced further down.
			shadowRectangle.Offset(1.5f, 1.5f);

			textRectangle		= innerRectangle;

			if (Appearance == Appearance.Button)
			{
				// Button mode insets the text 9 px on each side: shift by 9, then narrow by 18.
				textRectangle.Offset(9, 0);
				textRectangle.Width -= 18;

				imageRectangle = innerRectangle;
				imageRectangle.Inflate(-4, -4);

				// In button mode the shadow follows the image, 2 px down and right, not the radio
				// circle.
				shadowRectangle = imageRectangle;
				shadowRectangle.Offset(2, 2);

			}
			else
			{
				// Normal mode starts the text after the 12 px circle plus a 6 px gap.
				textRectangle.Offset(12 + 6, 0);
				textRectangle.Width -= 12 + 6;
			}

			centerRectangle	= radioRectangle;
			// The check dot is the 12x12 circle shrunk by 3 per side, which gives 6x6 and keeps it
			// centred.
			centerRectangle.Inflate(-3, -3);
		}
		/// <summary>
		/// Paints the button, when it has the Appearance.Button
		/// </summary>
		/// <param name="g"></param>
		private void DrawButton(Graphics g)
		{
			g.SmoothingMode		= SmoothingMode.AntiAlias;
			if (Checked)
			{
				using (GraphicsPath gp = Shapes.GetRectanglePath(innerRectangle, Corners.All, 2))
				{
					g.FillPath(Brushes.DarkOrange, gp);

					Shapes.DrawBorder(g, gp, Colors.WhiteTransparent, 1);
				}
			}

			// The shadow is left out while pressed, so the image looks pushed in.
			if (Enabled && !pressed)
				Shapes.DrawImage(g, shadowRectangle, shadowBitmap, ImageAlign);
			if (Enabled)
				DrawImage(g);
			else
				Shapes.DrawImage(g, imageRectangle, shadowBitmap, ImageAlign);

			Color c				= Enabled ? ForeColor : Color.FromArgb(60, ForeColor);
			// Button mode always passes HotkeyPrefix.None, so the Hotkey property has no effect
			// here.
			Shapes.DrawText(g, textRectangle, Text, Font, TextAlign, c, HotkeyPrefix.None);

			if (Enabled)
			{
				// Hover shows a top reflex; pressed shows the gradient the other way up. Pressed
				// wins when both apply.
				if (paintHighlight && !pressed)
					Shapes.DrawMediumReflex(g, innerRectangle, 2, Colors.WhiteDisabled, Color.Transparent, 90);
				else if (pressed)
					Shapes.DrawGradientRectangle(g, innerRectangle, 2, Colors.WhiteDisabled, Color.Transparent, -90);

				if (paintHighlight)
				{
					using (GraphicsPath gp		= Shapes.GetRectanglePath(innerRectangle, Corners.All, 2))
					using (Pen p				= new Pen(Colors.GreenDarkB))
					{
						g.DrawPath(p, gp);
					}
				}
			}

			// in app.mode=button the native paintcode is ignored, we need to exchange this now
			if (Focused && !paintHighlight && Enabled)
			{
				// Example: inner (1,1,98,28) becomes (3,3,94,24), then (2,2,94,24), then
				// (2,2,95,25).
				Rectangle r			= innerRectangle;
				r.Inflate(-2, -2);
				r.Offset(-1, -1);
				r.Width				+= 1;
				r.Height			+= 1;

				g.DrawRectangle(Pens.Orange, r);
			}
		}
		private void DrawImage(Graphics g)
		{
			// The Image property wins over the ImageList; ImageIndex -1 means no list entry.
			if (Image != null || (ImageIndex != -1 && ImageList != null))
			{
				Image i =
							Image != null ? Image : ImageList.Images[ImageIndex];

				// The image is aligned by ImageAlign within the image rectangle in button mode, where
				// its shadow is, and within the text rectangle otherwise.
				Shapes.DrawImage(g, Appearance == Appearance.Button ? imageRectangle : textRectangle, i, ImageAlign);
			}
		}

		/// <summary>
		/// Paints the button, when it has the Appearance.Normal
		/// </summary>
		/// <param name="g"></param>
		private void DrawRadio(Graphics g)
		{
			if (Enabled)
			using (Brush b = new SolidBrush(Colors.ShadowDark))
				g.FillEllipse(b, shadowRectangle);

			using (Brush b = new LinearGradientBrush(radioRectangle, Colors.GreenLight, Color.White, 90))
				g.FillEllipse(b, radioRectangle);

			DrawImage(g);

			Color c				= Enabled ? Color.Black : Color.FromArgb(60, Color.Black);

			if (Checked)
			{
				Brush b			= new SolidBrush(c);

				g.FillEllipse(b, centerRectangle);

				b.Dispose();
			}

			c					= Enabled ? ForeColor : Color.FromArgb(60, ForeColor);

			Shapes.DrawText(g, textRectangle, Text, Font, TextAlign, c, hotkeyPrefix, AutoSize);

			using (Pen p			= new Pen(Enabled ? Colors.GreenDarkB : Colors.GreenLight, 1.5f))
				g.DrawEllipse(p, radioRectangle);

			// The Hotkeys are not calculated properly and result won't be drawn, but we need
			// this for better interaction via shortcuts
			if (Focused && !paintHighlight && Enabled)
			{
				Rectangle r		= radioRectangle;
				r.Inflate(-1, -1);

				g.DrawEllipse(Pens.Orange, r);
			}
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// Calculate the preferred size
		/// </summary>
		/// <param name="proposedSize">The space that the control can be placed inside</param>
		/// <returns>The preferred space</returns>
		public override Size GetPreferredSize(Size proposedSize)
		{
			// Text is measured with wrapping allowed and the same hotkey prefix handling used for
			// drawing.
			if (this.Text.Length > 0)
			{
				// Setup graphic to get details
				Graphics g		= CreateGraphics();
				StringFormat f	= new StringFormat(StringFormat.GenericDefault);

				f.Trimming		= StringTrimming.EllipsisCharacter;
				f.HotkeyPrefix	= hotkeyPrefix;
				f.FormatFlags	|= StringFormatFlags.MeasureTrailingSpaces;
				f.FormatFlags	&= ~StringFormatFlags.NoWrap;

				string text		= this.Text;
				Font font		= Font;
				// A MaximumSize width of 30 or less counts as unset. Example: MaximumSize 0 and
				// proposed width 200 give a measuring width of 180.
				float width		= MaximumSize.Width <= 30 ? proposedSize.Width - 20 : MaximumSize.Width - 20;
				int height		= MaximumSize.Height <= 20 ? proposedSize.Height : MaximumSize.Height;

				SizeF idealSize	= g.MeasureString(text, font, new SizeF(width, (float) height ));
				g.Dispose();
				f.Dispose();
				Size s			= Size.Truncate(idealSize);

				// adding some space
				s.Height		+= 6;
				// Adds the horizontal space the text rectangle leaves out. That is 18 in both
				// appearances, plus 6, so 24 px in total.
				s.Width			+= innerRectangle.Width - textRectangle.Width + 6;

				return s;
			}
			else
				if (Appearance == Appearance.Normal && this.Text.Length == 0)
					return new Size(radioRectangle.Right + 6, radioRectangle.Height + 6);

			// Button appearance without text uses the base sizing.
			return base.GetPreferredSize(proposedSize);
		}
		/// <summary>
		/// Paint the button
		/// </summary>
		/// <param name="e">Information for Draw</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Called directly because this class's own OnPaintBackground is empty. A transparent
			// BackColor shows the parent's content behind the control.
			base.OnPaintBackground(e);

			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			if (Appearance == Appearance.Normal)
				DrawRadio(e.Graphics);
			else
				DrawButton(e.Graphics);
		}
		/// <summary>
		/// Paint nothing to accept transparency
		/// </summary>
		/// <param name="pevent">Not used (requested by VS designers)</param>
		protected override void OnPaintBackground(PaintEventArgs pevent) { }

		/// <summary>
		/// Calculate the color of the control
		/// </summary>
		/// <remarks>We need this, because the Transparency is our problem</remarks>
		private void SetColor()
		{
			// Auto walks the ancestors up to, but not including, the top-level control. Only an
			// exact ContentFrame type counts, not a subclass. Without a top-level control the walk
			// runs to the end of the parent chain.
			if (this.Parent != null && ptype == PaintTypes.Auto)
			{
				Control c		= this.Parent;
				bool bContentFrame	= false;

				while (c != this.TopLevelControl)
				{
					if (c.GetType().Equals(typeof(ContentFrame)))
					{
						bContentFrame = true;
						break;
					}

					c		= c.Parent;
				}

				ForeColor	= bContentFrame ? Color.Black : Color.White;
			}
			else
			{
				// Auto with no parent leaves ForeColor unchanged.
				if (ptype == PaintTypes.White)
					ForeColor = Color.White;
				else if (ptype == PaintTypes.Black)
					ForeColor	= Color.Black;
			}
		}
		/// <summary>
		/// Event handler for the resize event
		/// </summary>
		/// <param name="sender">required but unused</param>
		/// <param name="e">required but unused</param>
		void RadioButton_Resize(object sender, EventArgs e)
		{
			CalcRectangles();
		}
		/// <summary>
		/// Event handler for the parent change event
		/// <remarks>Needed for transparency, we must set our color now</remarks>
		/// </summary>
		/// <param name="sender">required but unused</param>
		/// <param name="e">required but unused</param>
		void RadioButton_ParentChanged(object sender, EventArgs e)
		{
			// Auto colour depends on the ancestors, but it is only recalculated when this
			// control's own parent changes.
			SetColor();
		}
		/// <summary>
		/// Event handler for the MouseUp event
		/// <remarks>We change the state of the control so the button can be shown depressed</remarks>
		/// </summary>
		/// <param name="e">information about the mousebutton</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Only the left button changes the pressed look.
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
			// Leaving clears the hover state only; pressed stays until MouseUp.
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
		#endregion
	}
}
