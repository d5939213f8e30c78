/*
 * Draws a circular progress indicator made of a faint ring of fixed thickness with tick marks at
 * the ProgressEvents positions. The ring and ticks are drawn again in BarColor only inside a wedge
 * that sweeps clockwise from twelve o'clock by 360 * ProgressValue / MaxValue degrees. OnPaint
 * derives the ring rectangles from the client area, and SetClippingRegion sets the wedge.
 * DrawLines draws the ticks, and DrawLabels places ProgressLabels text at the same angles, with
 * Text centred inside the ring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Text;

namespace ZALNERO.Common.UI
{
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.ProgressIndicator.bmp"), DefaultProperty( "ProgressValue" )]
	public class ProgressIndicatorEx : Control
	{
		#region member varibales
		/// <summary>
		/// The setters keep progressValue within 0..maxValue and maxValue at least 1, so the angle
		/// divisions never divide by zero.
		/// </summary>
		private int progressValue;
		private int maxValue;
		private Font labelFont;
		private Color labelFontColor;
		private Color barColor;
		#endregion

		#region constructors
		/// <summary>
		/// Paints entirely in OnPaint, double-buffered, with a transparent background. The size of
		/// 120 goes through the clamping Width and Height setters.
		/// </summary>
		public ProgressIndicatorEx()
		{
			//set styles
			SetStyle( ControlStyles.ResizeRedraw, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			BackColor = Color.Transparent;

			//set default values
			this.labelFont = Fonts.Labels;
			this.labelFontColor = Colors.GreenDark;
			base.Text = "Text";
			ForeColor = Colors.GreenDark;
			this.barColor = Colors.GreenDark;
			this.Font = Fonts.Normal;
			Width = 120;
			Height = 120;
			progressValue = 0;
			MaxValue = 10;

			this.ProgressEvents = new List<string>();
			this.ProgressLabels = new List<string>();
		}
		#endregion

		#region properties
		#region custom properties
		[Category( "Appearance" )]
		[Browsable( true )]
		[Description( "The label font." )]
		public Font LabelFont
		{
			get
			{
				return labelFont;
			}
			set
			{
				labelFont = value;
				Invalidate();
			}
		}

		[Category( "Appearance" )]
		[Browsable( true )]
		[Description( "The labelfont color." )]
		[DefaultValue( typeof( Color ), "0, 98, 109" )]
		public Color LabelFontColor
		{
			get
			{
				return labelFontColor;
			}
			set
			{
				labelFontColor = value;
				Invalidate();
			}
		}

		[Category( "Appearance" )]
		[Browsable( true )]
		[Description( "The center text" )]
		[DefaultValue( "Text" )]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				Invalidate();
			}
		}

		[Category( "Appearance" )]
		[Browsable( true )]
		[Description( "The bar color." )]
		[DefaultValue( typeof( Color ), "0, 98, 109" )]
		public Color BarColor
		{
			get
			{
				return barColor;
			}
			set
			{
				barColor = value;
				Invalidate();
			}
		}
		#endregion custom properties

		#region basic properties
		[Category( "Appearance" )]
		[Browsable( false )]
		[Description( "Set the background color of the control." )]
		[DefaultValue( typeof( Color ), "Transparent" )]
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

		[Category( "Layout" )]
		[Browsable( true )]
		[Description( "Control Height" )]
		[DefaultValue( 110 )]
		public new int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				// Raised to at least 110. At 110 the ring, inset 30 px on each side, has an outer
				// diameter of 50 and an inner diameter of 34.
				if ( value < 110 )
					value = 110;
				base.Height = value;
			}
		}

		[Category( "Layout" )]
		[Browsable( true )]
		[Description( "Control Width" )]
		[DefaultValue( 110 )]
		public new int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				if ( value < 110 )
					value = 110;
				base.Width = value;
			}
		}
		#endregion basic properties

		#region data properties

		[Category( "Data" )]
		[Browsable( true )]
		[Description( "The overall time. Default is 10" )]
		[DefaultValue( 10 )]
		public int MaxValue
		{
			get
			{
				return maxValue;
			}
			set
			{
				if ( value < 1 )
					value = 1;
				maxValue = value;
				Invalidate();
			}
		}

		[Category( "Data" )]
		[Browsable( true )]
		[Description( "The progress value" )]
		[DefaultValue( 0 )]
		public int ProgressValue
		{
			get
			{
				return progressValue;
			}
			set
			{
				// Clamped to 0..MaxValue; with MaxValue 10, setting 15 stores 10, which is a full
				// circle.
				if ( value < 0 )
					value = 0;
				if ( value > maxValue )
					value = maxValue;
				progressValue = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Each entry is parsed as an integer in MaxValue units. Entries that fail to parse or lie
		/// outside 0..MaxValue are skipped by DrawLines and DrawLabels.
		/// </summary>
		[Category( "Data" )]
		[Localizable( false ), Description( "ProgressEvents" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Editor( "System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( System.Drawing.Design.UITypeEditor ) )]
		public List<string> ProgressEvents { get; }

		/// <summary>
		/// Matched to ProgressEvents by order among valid events only: the first valid event takes
		/// ProgressLabels[0], the next takes ProgressLabels[1], and so on.
		/// </summary>
		[Category( "Data" )]
		[Localizable( true ), Description( "ProgressLabels" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Editor( "System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( System.Drawing.Design.UITypeEditor ) )]
		public List<string> ProgressLabels { get; }

		#endregion data properties

		#endregion properties

		#region paint
		#region events
		/// <summary>
		/// outerRect is inset 30 px and shifted up 1 px to match the centre point; innerRect is 8
		/// px further in. At 120x120 the ring lies between diameters 60 and 44 around (60, 59). The
		/// path's default alternate fill paints only the band between the two ellipses. The faint
		/// ring and ticks are drawn first, then repainted in BarColor inside the clip, and the clip
		/// is reset before the labels and centre text.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			PointF centerPoint = GetControlCenterPoint();

			Color ringColor = Color.FromArgb(60, Colors.GreenDark);
			Rectangle controlArea = ClientRectangle;
			controlArea.Inflate( -15, -15 );
			Rectangle outerRect = ClientRectangle;
			outerRect.Inflate( -30, -30 );
			outerRect.Offset( 0, -1 );
			Rectangle innerRect = outerRect;
			innerRect.Inflate( -8, -8 );

			using ( GraphicsPath sliderPath = new GraphicsPath() ) {
				sliderPath.AddEllipse( outerRect );
				sliderPath.AddEllipse( innerRect );

				using ( SolidBrush bkBrush = new SolidBrush( ringColor ) ) {
					g.FillPath( bkBrush, sliderPath );
				}
				DrawLines( g, centerPoint, outerRect.Width / 2, outerRect.Height / 2, ringColor );

				SetClippingRegion( g );

				using ( SolidBrush frBrush = new SolidBrush( BarColor ) ) {
					g.FillPath( frBrush, sliderPath );
				}
			}
			DrawLines( g, centerPoint, outerRect.Width / 2, outerRect.Height / 2, BarColor );
			g.ResetClip();

			DrawLabels( g, controlArea );

			Shapes.DrawText( g, innerRect, Text, Font, HorizontalAlignment.Center, ForeColor, Enabled, true );

		}
		#endregion events

		#region position calculations
		private PointF GetControlCenterPoint()
		{
			return GetControlCenterPoint( this );
		}

		private static PointF GetControlCenterPoint( Control control )
		{
			return new PointF( control.Width / 2f, control.Height / 2f - 1 );
		}

		/// <summary>
		/// Angle is in degrees from the positive x axis. Because screen y grows downward, angles
		/// turn clockwise and -90 is twelve o'clock. With centre (60, 59), radius 30 and angle 0,
		/// the result is (90, 59).
		/// </summary>
		private static PointF GetCoordinate( PointF center, int radiusX, int radiusY, double angle )
		{
			double radians = Math.PI * angle / 180;

			float x = center.X + radiusX * (float) Math.Cos( radians );
			float y = center.Y + radiusY * (float) Math.Sin( radians );

			return new PointF( x, y );
		}

		private static PointF PointInEllipse( RectangleF rectangle, double angle )
		{
			double width, height;

			width = (float) rectangle.Width / 2;
			height = (float) rectangle.Height / 2;

			double x = (float) ( width * Math.Cos( ToRadians( angle ) ) ) + width + rectangle.X;
			double y = (float) ( height * Math.Sin( ToRadians( angle ) ) ) + height + rectangle.Y;
			return new PointF( (float) x, (float) y );
		}

		/// <summary>
		/// Offsets the ellipse point by half the text size so the label is centred on it.
		/// </summary>
		private static PointF CalcTextPosition( double angle, SizeF size, Rectangle rectangle )
		{
			PointF point = PointInEllipse( rectangle, angle );
			point.X -= size.Width / 2;
			point.Y -= size.Height / 2;
			return point;
		}

		#endregion position calculations

		/// <summary>
		/// waitTime is the progressed angle in whole degrees; ProgressValue 3 of 10 gives 108. The
		/// target point lies at waitTime - 90 on an ellipse using half the control size as radii,
		/// outside the ring. The path runs from the top centre to the top-right corner and adds a
		/// corner each time the angle passes 90, 180 or 270. It then reaches the target point and
		/// returns through the centre, so the clip covers the swept wedge.
		/// </summary>
		protected virtual void SetClippingRegion( Graphics g )
		{
			PointF centerPoint = GetControlCenterPoint();

			int waitTime = ( 360 * progressValue ) / maxValue;

			int colRadius = Width / 2;
			int rowRadius = Height / 2;

			// gets the current position around the circular clock
			PointF clippingPoint = GetCoordinate( GetControlCenterPoint(), colRadius, rowRadius, waitTime - 90 );
			PointF colRadiusPoint = new PointF( colRadius, 0 );
			PointF rightTopPoint = new PointF( Width, 0 );
			PointF leftTopPoint = new PointF( 0, 0 );
			PointF rightBottomPoint = new PointF( Width, Height );
			PointF leftBottomPoint = new PointF( 0, Height );

			using ( GraphicsPath clippingPath = new GraphicsPath() ) {
				PointF lastPoint;

				clippingPath.AddLine( colRadiusPoint, lastPoint = rightTopPoint );

				if ( waitTime > 90 ) {
					clippingPath.AddLine( rightTopPoint, lastPoint = rightBottomPoint );
				}

				if ( waitTime > ( 2 * 90 ) ) {
					clippingPath.AddLine( rightBottomPoint, lastPoint = leftBottomPoint );
				}

				if ( waitTime > ( 3 * 90 ) ) {
					clippingPath.AddLine( leftBottomPoint, lastPoint = leftTopPoint );
				}

				clippingPath.AddLine( lastPoint, clippingPoint );

				clippingPath.AddLine( rightBottomPoint, clippingPoint );
				clippingPath.AddLine( clippingPoint, centerPoint );
				clippingPath.AddLine( centerPoint, colRadiusPoint );

				g.SetClip( clippingPath, CombineMode.Replace );
			}
		}

		/// <summary>
		/// Empty text returns Size.Empty. Typographic format without wrapping, clipping or trimming
		/// measures the string tightly on one line.
		/// </summary>
		private static SizeF MeasureText( Graphics g, string text, Font f, int maxWidth )
		{
			// handle special case
			if ( text.Length == 0 )
				return Size.Empty;

			// get the layout
			StringFormat sf = new StringFormat( StringFormat.GenericTypographic );
			sf.FormatFlags |= StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
			sf.Trimming = StringTrimming.None;
			SizeF size = g.MeasureString( text, f, maxWidth, sf );
			sf.Dispose();
			return size;
		}

		/// <summary>
		/// For each valid event the angle is 360 * event / MaxValue - 90, so event 5 of 10 gives
		/// 90, or six o'clock. The label is centred on the ellipse inscribed in the 15 px-inset
		/// client area. Any exception skips the entry, including running out of ProgressLabels.
		/// </summary>
		protected virtual void DrawLabels( Graphics g, Rectangle rectangle )
		{
			int index = 0;
			foreach ( string entry in ProgressEvents ) {
				try {
					int entry2 = Convert.ToInt32( entry );

					if ( entry2 < 0 || entry2 > maxValue )
						continue; // invalid entry

					int pos = ( 360 * entry2 ) / maxValue - 90;


					// get the callout text and the layout dimensions
					string calloutText = ProgressLabels[index++];
					Brush labelBrush = new SolidBrush( this.labelFontColor );
					SizeF labelSize = MeasureText( g, calloutText, LabelFont, rectangle.Width );
					PointF textPoint = CalcTextPosition( pos, labelSize, rectangle );

					g.DrawString( calloutText, LabelFont, labelBrush, textPoint );
					labelBrush.Dispose();
				} catch( Exception ) {}
			}
		}

		/// <summary>
		/// Uses the same angle formula as DrawLabels and draws each tick from the ring's outer edge
		/// to 2 px beyond it.
		/// </summary>
		protected virtual void DrawLines( Graphics g, PointF centerPoint, int outerRadiusX, int outerRadiusY,
			Color color )
		{
			foreach ( string entry in ProgressEvents ) {
				try {
					int entry2 = Convert.ToInt32( entry );

					if ( entry2 < 0 || entry2 > maxValue )
						continue; // invalid entry

					int pos = ( 360 * entry2 ) / maxValue - 90;

					DrawLine( g, GetCoordinate( centerPoint, outerRadiusX, outerRadiusY, pos ),
						GetCoordinate( centerPoint, outerRadiusX + 2, outerRadiusY + 2, pos ), color, 5 );
				} catch( Exception ) {}
			}
		}

		/// <summary>
		/// The flat start and triangular end cap make each 5 px tick taper outward.
		/// </summary>
		private static void DrawLine( Graphics g, PointF p1, PointF p2, Color c, int lineThickness )
		{
			using ( Pen backgroundLinePen = new Pen( c, lineThickness ) ) {
				backgroundLinePen.StartCap = LineCap.Flat;
				backgroundLinePen.EndCap = LineCap.Triangle;

				g.DrawLine( backgroundLinePen, p1, p2 );
			}
		}

		public static double ToRadians( double degrees )
		{
			return Math.PI / 180.0 * degrees;

			// note: 180 degrees = PI radians
		}

		public static double ToDegrees( double radians )
		{
			return radians * 180 / Math.PI;

			// note: PI radians = 180 degrees
		}
	}
	#endregion paint
}
