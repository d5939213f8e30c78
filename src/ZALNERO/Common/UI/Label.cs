/*
 * A Windows Forms label that draws itself entirely in OnPaint, layering a rounded background,
 * image, text, required marker, border, ellipse, cross line, sub-text and a row of sub-indicator
 * cells in that fixed order, so later layers sit on top. Nearly every property setter stores its
 * value and calls Invalidate to trigger that repaint. The text color follows PaintType: SetColor
 * runs when the parent changes and when PaintType is set, and in Auto mode it picks black inside a
 * ContentFrame and white elsewhere. Setting ForeColor to anything other than black or white
 * switches the mode to Custom. Path, text and image drawing are delegated to the Shapes helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using ZALNERO.Common.UI.Design;

namespace ZALNERO.Common.UI
{
	[ToolboxBitmapAttribute(typeof(ResFinder), "ZALNERO.Common.UI.Resources.Label.bmp")]
	public class Label : System.Windows.Forms.Label
	{
		#region Private vars
		
		/// <summary>
		/// Shared by the background fill, the border path and the outer sub-indicator cells.
		/// </summary>
		private int cornerRadius = 5;
		/// <summary>
		/// Passed to both text drawing and measuring, so an ampersand in Text is handled the same
		/// way in both.
		/// </summary>
		private readonly HotkeyPrefix hotkeyPrefix = HotkeyPrefix.Show;

		private Color requiredColor = Color.Red;
		private Corners corners = Corners.None;
		/// <summary>
		/// Size of the required-field marker handed to Shapes.DrawRequiredIndicator.
		/// </summary>
		private readonly Size requiredSize = new Size(5, 5);
		/// <summary>
		/// Kept apart from base.BackColor, which stays Transparent; OnPaint fills the background
		/// only when this value is not Transparent.
		/// </summary>
		private Color backColor = Color.Transparent;
		private Color borderColor = Colors.ShadowDark;
		private float borderWidth = 1f;
		private const string labelFont = "Tahoma, 11px";
		private bool requiredField;
		private System.Drawing.ContentAlignment requiredAlign;
		/// <summary>
		/// Backs the hiding BorderStyle property; base.BorderStyle is set to None in
		/// InitializeComponent and only DrawBorder reads this value.
		/// </summary>
		private BorderStyle labelBorder;
		private readonly Dictionary<Size, Size> preferredSizeHash = new Dictionary<Size, Size>(3);
		private bool showEllipse;
		private Color ellipseColor = Color.Black;
		private int ellipseLevel = 1;

		private bool showCrossLine;
		private CrossLinePositionEnum crossLinePosition;
		private Color crossLineColor = Color.Black;

		private string subText = "";
		private bool showSubText;
		private Color subTextColor = Color.DarkGray;

		private bool showSubIndicator;
		private bool fillSubIndicator;
		/// <summary>
		/// Number of sub-indicator cells the bottom strip is split into; cells past the fourth all
		/// reuse subIndicator04.
		/// </summary>
		private int maxSubIndicatorIndex = 4;
		private bool subIndicator01 = true;
		private bool subIndicator02;
		private bool subIndicator03;
		private bool subIndicator04;
		
		private PaintTypes ptype;
		
		#endregion
		
		#region Public
		
		public enum CrossLinePositionEnum
		{
			Top,
			Middel,
			Bottom
		}

		public enum PaintTypes
		{
			Auto,
			Black,
			Custom,
			White = 4
		}		
		
		[Description("BackColor of the control")]
        [DefaultValue(typeof(Color), "Transparent")]
		[Category("Appearance")]
		public new Color BackColor
		{
			get
			{
				return backColor;
			}
			set
			{
				backColor = value;
				Invalidate();
			}
		}
		
		public Color BorderColor
		{
			get
			{
				return borderColor;
			}
			set
			{
				borderColor = value;
				Invalidate();
			}
		}
		
		public new BorderStyle BorderStyle
		{
			get
			{
				return labelBorder;
			}
			set
			{
				labelBorder = value;
				Invalidate();
			}
		}
		
		public float BorderWidth
		{
			get
			{
				return borderWidth;
			}
			set
			{
				borderWidth = value;
				Invalidate();
			}
		}

        [Browsable(true)]
        [DefaultValue(5)]
        [Description("The Radius of the corners")]
		[Category("Appearance")]
		public int CornerRadius
		{
			get
			{
				return cornerRadius;
			}
			set
			{
				cornerRadius = value;
				Invalidate();
			}
		}

		[Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The color of the CrossLine")]
		[Category("Appearance")]
		public Color CrossLineColor
		{
			get
			{
				return crossLineColor;
			}
			set
			{
				crossLineColor = value;
				Invalidate();
			}
		}
		
		[Description("Set the position of the CrossLine")]
        [DefaultValue(typeof(CrossLinePositionEnum), "Top")]
		[Category("Appearance")]
		public CrossLinePositionEnum CrossLinePosition
		{
			get
			{
				return crossLinePosition;
			}
			set
			{
				crossLinePosition = value;
				Invalidate();
			}
		}

		[Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The color of the Ellipse")]
		[Category("Appearance")]
		public Color EllipseColor
		{
			get
			{
				return ellipseColor;
			}
			set
			{
				ellipseColor = value;
				Invalidate();
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set the level of the Ellipse")]
        [DefaultValue(1)]
		public int EllipseLevel
		{
			get
			{
				return ellipseLevel;
			}
			set
			{
				ellipseLevel = value;
				Invalidate();
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if SubIndicator should be filled")]
        [DefaultValue(false)]
		public bool FillSubIndicator
		{
			get
			{
				return fillSubIndicator;
			}
			set
			{
				fillSubIndicator = value;
				Invalidate();
			}
		}

        [Browsable(true)]
        [DefaultValue(typeof(Font), "Tahoma, 11px")]
		[Editor(typeof(IAFontEditor), typeof(UITypeEditor))]
        [Description("The Font used on the button")]
		[Category("Appearance")]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				// The new value is not followed by Invalidate here; it reaches the display through
				// the base setter.
				base.Font = value;
			}
		}

		[Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("The text color used on the label")]
		[Category("Appearance")]
		public new Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				// Black and white leave the mode unchanged, so SetColor and the constructor can
				// assign them without leaving Auto; any other color pins the mode to Custom.
				base.ForeColor = value;
				if (!value.Equals(Color.Black) && !value.Equals(Color.White))
				{
					ptype = PaintTypes.Custom;
				}
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set number of SubIndicator items")]
        [DefaultValue(4)]
		public int MaxSubIndicatorIndex
		{
			get
			{
				return maxSubIndicatorIndex;
			}
			set
			{
				maxSubIndicatorIndex = value;
				Invalidate();
			}
		}
		
		[Description("Determin how the control is rendered.")]
        [DefaultValue(typeof(PaintTypes), "Auto")]
		[Category("Appearance")]
		public PaintTypes PaintType
		{
			get
			{
				return ptype;
			}
			set
			{
				ptype = value;
				// SetColor runs before Invalidate so the repaint already uses the recomputed
				// ForeColor; Custom leaves ForeColor as it is.
				SetColor();
				Invalidate();
			}
		}

		[Browsable(true)]
        [DefaultValue(typeof(Color), "Red")]
        [Description("The color of the required indicator")]
		[Category("Appearance")]
		public Color RequiredColor
		{
			get
			{
				return requiredColor;
			}
			set
			{
				requiredColor = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		[Description("Set if the field is Required")]
        [DefaultValue(false)]
		public bool RequiredField
		{
			get
			{
				return requiredField;
			}
			set
			{
				requiredField = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		[Description("Alignment for the Required indicator")]
        [DefaultValue(typeof(System.Drawing.ContentAlignment), "ContentAlignment.TopRight")]
		public System.Drawing.ContentAlignment RequiredIndicatorAlign
		{
			get
			{
				return requiredAlign;
			}
			set
			{
				requiredAlign = value;
				Invalidate();
			}
		}
		
		[Category("Appearance")]
		[Description("Set the corners that should be round")]
        [DefaultValue(Corners.None)]
		public Corners RoundCorners
		{
			get
			{
				return corners;
			}
			set
			{
				corners = value;
				Invalidate();
			}
		}
		
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if the CrossLine should be showen")]
        [DefaultValue(false)]
		public bool ShowCrossLine
		{
			get
			{
				return showCrossLine;
			}
			set
			{
				showCrossLine = value;
				Invalidate();
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if the Ellipse should be showen")]
        [DefaultValue(false)]
		public bool ShowEllipse
		{
			get
			{
				return showEllipse;
			}
			set
			{
				showEllipse = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if SubIndicator is showen")]
        [DefaultValue(false)]
		public bool ShowSubIndicator
		{
			get
			{
				return showSubIndicator;
			}
			set
			{
				showSubIndicator = value;
				Invalidate();
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if the SubText should be showen")]
        [DefaultValue(false)]
		public bool ShowSubText
		{
			get
			{
				return showSubText;
			}
			set
			{
				showSubText = value;
				Invalidate();
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if SubIndicator item 1 color. True = Green. False = Light Pink")]
        [DefaultValue(true)]
		public bool SubIndicatorItem01
		{
			get
			{
				return subIndicator01;
			}
			set
			{
				subIndicator01 = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if SubIndicator item 1 color. True = Green. False = Light Pink")]
        [DefaultValue(false)]
		public bool SubIndicatorItem02
		{
			get
			{
				return subIndicator02;
			}
			set
			{
				subIndicator02 = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if SubIndicator item 1 color. True = Green. False = Light Pink")]
        [DefaultValue(false)]
		public bool SubIndicatorItem03
		{
			get
			{
				return subIndicator03;
			}
			set
			{
				subIndicator03 = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[Description("Set if SubIndicator item 4 color. True = Green. False = Light Pink")]
        [DefaultValue(false)]
		public bool SubIndicatorItem04
		{
			get
			{
				return subIndicator04;
			}
			set
			{
				subIndicator04 = value;
				Invalidate();
			}
		}
		
		[Browsable(true)]
		[Description("SubText")]
		[Category("Appearance")]
		public string SubText
		{
			get
			{
				return subText;
			}
			set
			{
				subText = value;
				Invalidate();
			}
		}

		[Browsable(true)]
        [DefaultValue(typeof(Color), "DarkGray")]
        [Description("The color of the SubText")]
		[Category("Appearance")]
		public Color SubTextColor
		{
			get
			{
				return subTextColor;
			}
			set
			{
				subTextColor = value;
				Invalidate();
			}
		}

		[Browsable(true)]
        [DefaultValue(typeof (bool), "false")]
        [Description("Trim on or off")]
		[Category("Appearance")]
		public bool Trim { get; set; }

		#endregion

		#region Constructor
		public Label()
		{
			InitializeComponent();
		}
		#endregion

		#region Private
		/// <summary>
		/// UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint, and ResizeRedraw
		/// repaints the whole control whenever its size changes.
		/// </summary>
		private void InitializeComponent()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			base.BackColor = Color.Transparent;
			Font = Fonts.Normal;
			ForeColor = Color.White;
			requiredAlign = System.Drawing.ContentAlignment.TopRight;
			ParentChanged += Label_ParentChanged;
		    base.BorderStyle = BorderStyle.None;
		}
		
		/// <summary>
		/// Draws nothing for BorderStyle.None or an empty client area; the path uses the same
		/// corners and radius as the background so the outline follows the fill.
		/// </summary>
		private void DrawBorder(Graphics g)
		{
			if (labelBorder != BorderStyle.None)
			{
				Rectangle r = ClientRectangle;
				if (r.Height <= 0 ||
					r.Width <= 0)
				{
					return;
				}

				using (GraphicsPath path = Shapes.GetRectanglePath(r, corners, cornerRadius))
				{
					if (BorderStyle == BorderStyle.Fixed3D)
					{
						// For Fixed3D the clip is moved up-left by one and shrunk by one on each
						// side, e.g. a 100x20 client area gives a clip of (0,0,98,18), so the
						// right and bottom parts of the full-size path are cut off.
						r.Offset(-1, -1);
						r.Inflate(-1, -1);
						g.SetClip(r);
						g.ClipBounds.Offset(-1, -1);
						
						using (Pen p = new Pen(borderColor, borderWidth))
						{
							g.DrawPath(p, path);
						}
						
						// Clears the clip so the layers painted after the border are not limited
						// to it.
						g.ResetClip();
					}
					
					if (BorderStyle == BorderStyle.FixedSingle)
					{
						using (Pen p = new Pen(borderColor, borderWidth))
						{
							g.DrawPath(p, path);
						}
					}
				}
			}
		}

		private void DrawCrossLine(Graphics g)
		{
			if (ShowCrossLine)
			{
				// Row of the 3-pixel line; for Height 20, Top gives 1, Middel gives 10 and Bottom
				// gives 18.
				int yPos;

				if (crossLinePosition == CrossLinePositionEnum.Top)
				{
					yPos = 1;
				}
				else if (crossLinePosition == CrossLinePositionEnum.Middel)
				{
					yPos = Height / 2;
				}
				else
				{
					yPos = Height - 2;
				}

				Point startPos = new Point(0, yPos);
				Point endPos = new Point(Width, yPos);

				using (Pen p = new Pen(CrossLineColor, 3))
				{
					// The smoothing mode is left set on the Graphics, so the sub-text and
					// sub-indicator layers drawn afterwards also use it.
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.DrawLine(p, startPos, endPos);
				}
			}
		}

		private void DrawEllipse(Graphics g)
		{
			if (showEllipse)
			{
				// The rectangle moves up-left by one, then shrinks by EllipseLevel on every side;
				// a 100x20 area with level 1 gives (0,0,98,18), with level 3 gives (2,2,94,14).
				Rectangle r = ClientRectangle;
				r.Offset(-1, -1);
				r.Inflate(ellipseLevel*-1, ellipseLevel*-1);

				using (Pen p = new Pen(EllipseColor, 2))
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.DrawEllipse(p, r);
				}
			}
		}
		
		private void DrawImage(Graphics g)
		{
			if (Image != null || (ImageIndex != -1 && ImageList != null))
			{
				Image img;
				
				// Image takes priority over the ImageList entry at ImageIndex.
				if (Image != null)
					img = Image;
				else
					img = ImageList.Images[ImageIndex];
				
				Shapes.DrawImage(g, ClientRectangle, img, ImageAlign);
			}
		}
		
		private void DrawText(Graphics g)
		{
			
			if (Trim)
			{
				// Disabled text keeps the ForeColor hue at alpha 60 out of 255.
				Color c = Enabled
					        ? ForeColor
					        : Color.FromArgb(60, ForeColor);
				Rectangle bounds = ClientRectangle;
                // Empty text skips the draw call entirely.
                if (Text.Length > 0)
                {
                    Shapes.DrawText(g, bounds, Text, Font, HorizontalAlignment.Center,
                           c, true, true);
                }
                
			} else {
				Color c = Enabled
					        ? ForeColor
					        : Color.FromArgb(60, ForeColor);
				Rectangle bounds = ClientRectangle;
                if (Text.Length > 0)
                    Shapes.DrawText(g, bounds, Text, Font, TextAlign, c, hotkeyPrefix, AutoSize);
			}
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			// This Graphics object is created on every measure call and disposed after it.
			Graphics g = CreateGraphics();
			// Trailing spaces count toward the width and LineLimit is cleared, so the measurement
			// covers every line, including a partly visible last one.
			StringFormat sf = new StringFormat(StringFormat.GenericDefault) { Trimming = StringTrimming.None, HotkeyPrefix = hotkeyPrefix };
		    sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			sf.FormatFlags &= ~StringFormatFlags.LineLimit;
			
			if (AutoSize)
			{
				// With AutoSize the text is measured on a single line.
				sf.FormatFlags |= StringFormatFlags.NoWrap;
			}
			
			Size preferredSize = Size.Truncate(g.MeasureString(Text, Font, proposedSize, sf));
			sf.Dispose();
			g.Dispose();
			// Adds one pixel back for the fraction Size.Truncate dropped, so a measured width of
			// 57.6 gives 57, then 58, and the text is not clipped.
			preferredSize.Width++;
			return preferredSize;
		}

		private void Label_ParentChanged(object sender, EventArgs e)
		{
			// A new parent may change whether a ContentFrame is an ancestor, so the Auto color is
			// recomputed.
			SetColor();
		}
		
		/// <summary>
		/// Fills the client area through the rounded path; skipped for a zero or negative size,
		/// where no path is built.
		/// </summary>
		private void PaintBackground(Graphics g)
		{
			Rectangle r = ClientRectangle;
			
			if (r.Height <= 0 ||
					r.Width <= 0)
			{
				return;
			}
			
			using (GraphicsPath path = Shapes.GetRectanglePath(r, corners, cornerRadius))
			{
				using (Brush b = new SolidBrush(BackColor))
				{
					g.FillPath(b, path);
				}
			}
		}
		
		private void SetColor()
		{
			if (Parent != null && ptype == PaintTypes.Auto)
			{
				Control c = Parent;
				
				bool isContent = false;
				
				// Walks every ancestor up to the top; only an exact ContentFrame type matches, not
				// a subclass of it.
				while (c != null)
				{
					if (c.GetType().Equals(typeof(ContentFrame)))
					{
						isContent = true;
						break;
					}
					
					c = c.Parent;
				}
				
				if (isContent)
					ForeColor = Color.Black;
				else
					ForeColor = Color.White;
			}
			else
			{
				// Reached for Auto without a parent, where neither branch applies and ForeColor
				// stays unchanged; Custom also leaves it unchanged.
				if (ptype == PaintTypes.White)
				{
					ForeColor = Color.White;
				}
				else if (ptype == PaintTypes.Black)
				{
					ForeColor = Color.Black;
				}
			}
		}
		#endregion

		#region Protected
		protected override void OnPaint(PaintEventArgs e)
		{
			// Lets the base class paint the area behind the control, because the OnPaintBackground
			// override below does nothing.
			base.OnPaintBackground(e);
			
			if (BackColor != Color.Transparent)
			{
				// Antialiasing is set only when a background is filled, and stays on the Graphics
				// for the text and image layers.
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				PaintBackground(e.Graphics);
			}
			
			DrawImage(e.Graphics);
			DrawText(e.Graphics);
			
			if (RequiredField)
			{
				Shapes.DrawRequiredIndicator(e.Graphics, ClientRectangle, requiredSize, requiredAlign, RequiredColor);
			}
			
			DrawBorder(e.Graphics);
			DrawEllipse(e.Graphics);
			DrawCrossLine(e.Graphics);
			DrawSubText(e.Graphics);
			DrawSubIndicator(e.Graphics);
		}

		/// <summary>
		/// Left empty so the background is painted only once, inside OnPaint.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		private void DrawSubText(Graphics g)
		{
			if(showSubText)
			{
				// A 6-point font is created and disposed on every paint while the sub-text is
				// shown.
				Font font = new Font("Tahoma", 6);
				// An 8-pixel strip starting 9 pixels above the bottom edge; for Height 30 it spans
				// rows 21 to 28.
				Rectangle bounds = new Rectangle(0, Height -9, Width, 8);
                if (subText.Length > 0)
				{
					Shapes.DrawText(g, bounds, subText, font, HorizontalAlignment.Center,
						subTextColor, true, true);
				}
				font.Dispose();
			}
		}

		private void DrawSubIndicator(Graphics g)
		{
			if(!showSubIndicator)
				return;
			
			// A count of zero or less draws no cells, so the division below is never reached with
			// zero.
			for(int i = 0; i < maxSubIndicatorIndex; i++)
			{
				bool collorB = false;
				switch(i)
				{
					case 0: collorB = subIndicator01; break;
					case 1:	collorB = subIndicator02; break;
					case 2:	collorB = subIndicator03; break;
					default: collorB = subIndicator04; break;
				}
				
				// Integer width per cell, with the last cell taking the remainder; Width 103 with
				// 4 cells gives cells at 0, 25 and 50 of width 25 and a last one at 75 of width
				// 28.
				int unitWidth = (Width / maxSubIndicatorIndex);
				// The first cell rounds its bottom-left corner, the last its bottom-right, and a
				// single cell rounds both.
				if(i == 0)
					DrawSubIdicatorItem(g, i*unitWidth, unitWidth, collorB, true, false, maxSubIndicatorIndex==1);
				else if(i == maxSubIndicatorIndex-1)
					DrawSubIdicatorItem(g, i*unitWidth, Width - unitWidth*i, collorB, false, true, false);
				else	
					DrawSubIdicatorItem(g, i*unitWidth, unitWidth, collorB, false, false, false);
			}
		}
		
		private void DrawSubIdicatorItem(Graphics g, int startPoint, int UnitWidth, bool collorB, bool left, bool right, bool both)
		{
			// Cells are 5 pixels tall on the bottom edge and use the label's corner radius for
			// their rounded corners.
			Corners c = both ? Corners.BottomLeft | Corners.BottomRight : left ? Corners.BottomLeft : right ? Corners.BottomRight : Corners.None; 
			using (GraphicsPath gp = Shapes.GetRectanglePath(new Rectangle(startPoint, Height - 5, UnitWidth, 5), c, cornerRadius))
			{	
				// Without fill only the gray outline is drawn, so the per-item flags have no
				// visible effect.
				if (fillSubIndicator)
				{
					if (collorB)
					{
						g.FillPath(System.Drawing.Brushes.LightGreen, gp);
					}
					else
					{
						g.FillPath(System.Drawing.Brushes.LightPink, gp);
					}
				}

				g.DrawPath(System.Drawing.Pens.Gray, gp);
			}
		}
		#endregion
	}
}
