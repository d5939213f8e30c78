/*
 * Draws a horizontal meter whose bar fills from its centre toward the position of Value. The fill
 * goes right for values above the midpoint of Minimum..Maximum and left for values below it.
 * Changes to Value, Minimum, Maximum or Size clamp the value, rebuild the cached rectangles in
 * CalcRectangles and invalidate. OnPaint then layers the bar shape, clipped gradient fill, range
 * labels, stripe texture, shadow, highlight and centre line from those rectangles. While the
 * control is focused, arrow and page keys move Value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

namespace ZALNERO.Common.UI
{
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.VUmeter.bmp")]
	[Designer( typeof( LeakMeterDesigner ) )]
	[DefaultBindingProperty( "Value" )]
	[DefaultEvent( "ValueChanged" )]
	[DefaultProperty( "Value" )]
	public class LeakMeter : ScrollBarBase
	{
		private System.ComponentModel.IContainer components;

		private bool snap;
		/// <summary>
		/// Rebuilt by CalcRectangles and read by the paint methods: barRect bounds the bar shape,
		/// and fillRect spans from the bar centre to the value position, with a negative width when
		/// the value lies left of centre.
		/// </summary>
		private RectangleF barRect;
		private RectangleF fillRect;
		private RectangleF gradientRect;
		/// <summary>
		/// Created in InitializeComponent and released in Dispose; textureBrush tiles texture for
		/// PaintHatch.
		/// </summary>
		private Bitmap texture;
		private Brush textureBrush;

		private const int maxDefault = 20;
		private const int minDefault = -20;
		private const int defaultWidth = 145; 
		private const int defaultHeight = 40; 
		private const string defaultSize = "145,40";

		private Color backColor = Color.Transparent;

		#region Properties

		[Browsable( true ),
		Description( "Set the background color of the control." ),
		Category( "Appearance" ), DefaultValue( typeof( Color ), "Transparent" )]
		public new Color BackColor
		{
			get
			{
				return backColor;
			}
			set
			{
				backColor = value;
				base.BackColor = value;
				Invalidate();
			}
		}

		[Browsable( false )]
		public new Int32 Height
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

		[DefaultValue( maxDefault )]
		[RefreshProperties( RefreshProperties.Repaint )]
		[Category( "Behavior" )]
		[Description( "Gets or sets the upper limit of values of the scrollable range." )]
		public new int Maximum
		{
			get
			{
				return base.Maximum;
			}
			set
			{
				// Maximum never drops below Minimum, and a Value above the new limit is pulled
				// down to it. The rectangles are rebuilt because fillRect depends on both Value
				// and the range.
				base.Maximum = value < Minimum ? Minimum : value;
				if ( Value > Maximum )
					base.Value = Maximum;
				CalcRectangles();
				Invalidate();
			}
		}

		[DefaultValue( minDefault )]
		[RefreshProperties( RefreshProperties.Repaint )]
		[Category( "Behavior" )]
		[Description( "Gets or sets the lower limit of values of the scrollable range." )]
		public new int Minimum
		{
			get
			{
				return base.Minimum;
			}
			set
			{
				// Mirrors Maximum: Minimum never rises above Maximum, and a Value below the new
				// limit is raised to it.
				base.Minimum = value > Maximum ? Maximum : value;
				if ( Value < Minimum )
					base.Value = Minimum;
				CalcRectangles();
				Invalidate();
			}
		}

		[DefaultValue( typeof( Size ), defaultSize ), RefreshProperties( RefreshProperties.Repaint )]
		[Category( "Layout" ), Description( "Gets or sets the size of the control.")]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
				CalcRectangles();
				Invalidate();
			}
		}

		[Description( "Snap value to increments of the smallchange value." )]
		[DefaultValue( false )]
		[Category( "Behavior" )]
		[Browsable( true )]
		public bool Snap
		{
			get
			{
				return snap;
			}
			set
			{
				snap = value;
				Invalidate();
			}
		}

		[DefaultValue( minDefault ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[RefreshProperties( RefreshProperties.Repaint )]
		[Category( "Behavior" )]
		[Browsable( true )]
		[Description( "Gets or sets a numeric value that represents the current position of the scroll box on the scroll bar control." )]
		public new int Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				// Out-of-range values are clamped, not rejected; with -20..20, setting 35 stores
				// 20. ProcessDialogKey relies on this for its keyboard steps.
				if ( value < base.Minimum )
					value = base.Minimum;
				if ( value > base.Maximum )
					value = base.Maximum;

				base.Value = value;
				CalcRectangles();
				Invalidate();
			}
		}

		#endregion Properties

		public LeakMeter()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Maximum is set before Minimum because the Minimum setter clamps to the current Maximum.
		/// The start value is (20 + -20) / 2 = 0, so the bar begins empty. The texture is a 16x16
		/// bitmap holding one faint white vertical line, tiled across the bar.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size( 110, 18 );
			this.Name = "LeakMeter";
			this.Text = "LeakMeter";

			this.Maximum = maxDefault;
			this.Minimum = minDefault;
			this.Width = defaultWidth;
			this.Height = defaultHeight;
			this.Size = new Size( defaultWidth, defaultHeight );
			base.Value = ( Maximum + Minimum ) / 2;
			Font = Fonts.Normal;

			base.BackColor = Color.Transparent;

			this.texture = new Bitmap( 16, 16 );
			using ( Graphics g = Graphics.FromImage( texture ) )
			using ( Pen pen = new Pen( Color.FromArgb( 60, Color.White ) ) )
				g.DrawLine( pen, 0, 0, 0, 15 );
			this.textureBrush = new TextureBrush( texture, WrapMode.Tile );

			this.CalcRectangles();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null ) {
				components.Dispose();
			}
			if ( disposing ) {
				textureBrush.Dispose();
				texture.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Draw Methods

		/// <summary>
		/// barRect is the client area less 8 px at each side and 2 px at top and bottom, then
		/// halved in height so the lower part is left for the labels. At 145x40 with range -20..20,
		/// barRect is (8, 2, 129, 18) and the centre is at 72.5. Value 10 maps to 104.75, giving a
		/// fill width of 32.25; Value -10 maps to 40.25, giving -32.25. gradientRect is the right
		/// half of the bar for a rightward fill and a negated half-width rectangle otherwise.
		/// </summary>
		private void CalcRectangles()
		{
			barRect = ClientRectangle;
			barRect.Inflate( -8f, -2f );
			barRect.Height = barRect.Height / 2;
			fillRect = new RectangleF( barRect.X + ( barRect.Width / 2 ), barRect.Y,
				(float) CalculatePosition( Value ) - ( barRect.X + ( barRect.Width / 2 ) ), barRect.Height );
			if ( fillRect.Width > 0 )
			{
				gradientRect = barRect;
				gradientRect.Offset( barRect.Width / 2, 0 );
				gradientRect.Width = gradientRect.Width / 2;
			}
			else
			{
				gradientRect = barRect;
				gradientRect.Width = gradientRect.Width / -2;
			}
		}

		/// <summary>
		/// Maps a value linearly onto 8 .. Width - 8. At Width 145, Minimum maps to 8 and Maximum
		/// to 137. Values outside Minimum..Maximum return 0.
		/// </summary>
		private double CalculatePosition( double value )
		{
			double result = 0;
			if ( value >= Minimum && value <= Maximum )
				result = ( Width - 16 ) * ( ( value - 1f * Minimum ) / ( Maximum - Minimum ) ) + 8;
			return result;
		}

		/// <summary>
		/// Builds a domed outline: a curve through the left and right edges at one fifth of the
		/// height and through the top centre, then straight edges to the bottom corners. An empty
		/// rectangle yields an empty path; callers dispose the result.
		/// </summary>
		private static GraphicsPath GeneratePath( RectangleF rectangle )
		{
			GraphicsPath path = new GraphicsPath();
			if ( rectangle.IsEmpty )
				return path;

			PointF[] points = { 
				new PointF( rectangle.Left, rectangle.Top + rectangle.Height * 1 / 5 ), 
				new PointF( rectangle.Left + rectangle.Width / 2, rectangle.Top ),
				new PointF( rectangle.Right, rectangle.Top + rectangle.Height * 1 / 5 )
			};
			path.AddCurve( points );
			PointF[] constPoints = { 
				new PointF( rectangle.Right, rectangle.Bottom ), 
				new PointF( rectangle.Left, rectangle.Bottom )
			};
			path.AddLines( constPoints );
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// A negative-width fillRect is shifted and flipped, so X 72.5, W -32.25 becomes X 40.25, W
		/// 32.25. Without this, IsEmpty and the clip would treat it as empty. The whole bar path is
		/// filled with a horizontal green-to-red gradient, clipped to that span, so the fill keeps
		/// the domed top.
		/// </summary>
		protected virtual void  PaintBars( Graphics g )
		{
			GraphicsPath path = GeneratePath( barRect );
			RectangleF rect = fillRect;
			if ( rect.Width < 0 )
			{
				rect.Offset( rect.Width, 0 );
				rect.Width = -rect.Width;
			}
			if ( !rect.IsEmpty )
			{
				using ( LinearGradientBrush br = new LinearGradientBrush( gradientRect, Colors.GreenDarkB, Color.Red, 0f ) ) {
					g.SetClip( rect );
					g.FillPath( br, path );
					g.ResetClip();
				}
			}
			path.Dispose();
		}

		private void PaintHatch( Graphics g )
		{
			GraphicsPath path = GeneratePath( barRect );
			g.FillPath( textureBrush, path );
			path.Dispose();
		}

		#region numbers

		/// <summary>
		/// Label boxes sit 2 px below the bar and are 40 px wide and one font line tall. The middle
		/// box starts 20 px, half its width, left of the client centre; at width 145 it spans 53 to
		/// 93.
		/// </summary>
		protected virtual void PaintNumbers( Graphics g )
		{
            int fontHeight = Fonts.Normal.Height;

            Rectangle minRect = new Rectangle( 8, (int)(this.barRect.Bottom+2), defaultHeight, fontHeight );
            Rectangle maxRect = new Rectangle( ClientRectangle.Right - defaultHeight - 8, (int)(this.barRect.Bottom+2), defaultHeight, fontHeight );
            Rectangle midRect = new Rectangle( ClientRectangle.Right - ClientRectangle.Width/2 - maxDefault, (int)(this.barRect.Bottom+2), defaultHeight, fontHeight );

			Shapes.DrawText( g, minRect,
                Minimum.ToString(), Fonts.Normal, HorizontalAlignment.Left, Colors.GreenDark, System.Drawing.Text.HotkeyPrefix.None );
			Shapes.DrawText( g, maxRect,
				Maximum.ToString(), Fonts.Normal, HorizontalAlignment.Right, Colors.GreenDark, System.Drawing.Text.HotkeyPrefix.None );
			Shapes.DrawText( g, midRect,
				Properties.Keywords.TPP, Fonts.Normal, HorizontalAlignment.Center, Colors.GreenDark, System.Drawing.Text.HotkeyPrefix.None );
		}

		#endregion numbers

		/// <summary>
		/// Reuses the domed top but closes it at five eighths of the bar height. It is filled with
		/// a vertical gradient of translucent whites as a highlight.
		/// </summary>
		protected virtual void PaintReflex( Graphics g )
		{
			if ( barRect.IsEmpty )
				return;
			GraphicsPath path = new GraphicsPath();
			PointF[] points = { 
			   new PointF( barRect.Left, barRect.Top + barRect.Height * 1 / 5 ), 
			   new PointF( barRect.Left + barRect.Width / 2, barRect.Top ),
			   new PointF( barRect.Right, barRect.Top + barRect.Height * 1 / 5 )
			};
			path.AddCurve( points );
			PointF[] constPoints = { 
			   new PointF( barRect.Right, barRect.Top + barRect.Height * 5 / 8 ), 
			   new PointF( barRect.Left, barRect.Top + barRect.Height * 5 / 8 )
			};
			path.AddLines( constPoints );

			using ( Brush reflectBrush = new LinearGradientBrush( barRect, Colors.WhiteTransparentLight, Colors.WhiteTransparent, 90 ) ) {
				g.FillPath( reflectBrush, path );
			}
			path.Dispose();
		}

		private void PaintTopShadow( Graphics g )
		{
			GraphicsPath path = new GraphicsPath();
			if ( barRect.IsEmpty )
				return;

			PointF[] points = { 
			   new PointF( barRect.Left, barRect.Top + barRect.Height * 1 / 5 ), 
			   new PointF( barRect.Left + barRect.Width / 2, barRect.Top ),
			   new PointF( barRect.Right, barRect.Top + barRect.Height * 1 / 5 )
			};
			path.AddCurve( points );
			using ( Pen shadowPen = new Pen( Color.FromArgb( 30, Color.Black ), 2 ) ) {
				g.DrawPath( shadowPen, path );
			}
			path.Dispose();
		}

		#endregion

		#region Events

		/// <summary>
		/// Reassigning Value sends it back through the clamping setter. Refresh repaints
		/// immediately instead of waiting for an invalidation.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			this.CalcRectangles();
			this.Value = base.Value;
			Refresh();
		}

		/// <summary>
		/// Layers are painted in order, each over the last, so the centre line ends up on top. The
		/// background is painted here through the base method because the override below is empty.
		/// Smoothing and interpolation modes are restored at the end.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			//
			// First, paint the background a solid color.
			// Then, let any derived classes paint themselves.
			//
			base.OnPaintBackground( e );

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

            PaintBackground( e.Graphics );
			PaintBars( e.Graphics );
			PaintNumbers( e.Graphics );
			PaintHatch( e.Graphics );
			PaintTopShadow( e.Graphics );
			PaintReflex( e.Graphics );
			PaintCenter( e.Graphics );
		
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            e.Graphics.SmoothingMode = SmoothingMode.Default;
		}

		protected override void OnLostFocus( EventArgs e )
		{
			base.OnLostFocus( e );
			Invalidate();
		}

		protected override void OnPaintBackground( PaintEventArgs e )
		{
			// no code
		}

		/// <summary>
		/// Acts only while the control is focused. Down or Left subtracts SmallChange and Up or
		/// Right adds it; Page Up adds LargeChange and Page Down subtracts it. All steps go through
		/// the clamping Value setter, and returning true marks the key as handled.
		/// </summary>
		protected override bool ProcessDialogKey( Keys keyData )
		{
			//
			// Watch the keystrokes we respond to.
			//
			if ( Focused && ( keyData == Keys.Down || keyData == Keys.Left ) ) {
				Value -= SmallChange;
				return true;
			}
			if ( Focused && ( keyData == Keys.Up || keyData == Keys.Right ) ) {
				Value += SmallChange;
				return true;
			}
			if ( Focused && keyData == Keys.Prior ) {
				Value += LargeChange;
				return true;
			}
			if ( Focused && keyData == Keys.Next ) {
				Value -= LargeChange;
				return true;
			}
			return base.ProcessDialogKey( keyData );
		}

		#endregion Events

		#region new functions
		protected virtual void PaintBackground( Graphics g )
		{
			if ( barRect.IsEmpty )
				return;
			GraphicsPath path = GeneratePath( barRect );
			using ( Brush bkgndBrush = new SolidBrush( Color.FromArgb( 104, 146, 164 ) ) ) {
                g.FillPath(bkgndBrush, path);
			}
		}

		/// <summary>
		/// The black line marks the bar centre, which is where the range midpoint falls, and a
		/// white line runs one pixel to its right.
		/// </summary>
		protected virtual void PaintCenter( Graphics g )
		{
			g.DrawLine( Pens.Black, barRect.X + barRect.Width / 2, barRect.Y,
                barRect.X + barRect.Width / 2, barRect.Bottom );
			g.DrawLine( Pens.White, barRect.X + barRect.Width / 2 + 1, barRect.Y,
				barRect.X + barRect.Width / 2 + 1, barRect.Bottom );
		}
		#endregion
	}

	public class LeakMeterDesigner : ControlDesigner
	{
		public override SelectionRules SelectionRules
		{
			get
			{
				SelectionRules selectionRules = base.SelectionRules;

				// Vertical sizing handles are removed for the meter and for VUSlider components;
				// other components keep the base rules.
				if ( base.Component is LeakMeter || base.Component is VUSlider )
				{
					// Remove the vertical sizing handles
					selectionRules = selectionRules & ~( SelectionRules.TopSizeable | SelectionRules.BottomSizeable );
				}

				return selectionRules;
			}
		}
	}
}
