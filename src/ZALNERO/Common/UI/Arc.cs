/*
 * Draws a thin crescent-shaped arc that bulges toward the edge chosen by Align, filled with
 * Colors.Shadow and optionally overlaid with a white highlight. Each OnPaint builds three related
 * paths from the client rectangle. GenerateArcPath gives the filled band. PaintReflex fills the
 * area between the band's outer curve and the near edge. SetRegion clips the control's window to
 * the band's inner curve plus that edge area. Changing Align or PaintTopReflex, or resizing,
 * triggers a repaint that recomputes all three.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace ZALNERO.Common.UI
{
    [DefaultProperty("Align")]
    [Description("Design element Arc")]
    [ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.Arc.bmp")]
	public class Arc : Control
	{
		/// <summary>
		/// Names the edge the arc bulges toward: Top and Bottom span the width, Left and Right span
		/// the height.
		/// </summary>
		public enum Alignment { Left, Right, Top, Bottom};
		private Alignment	align = Alignment.Top;
		private bool		paintReflex = true;
        private const int   shadowWidth = 4;

        /// <summary>
        /// Both setters only invalidate, and the region is rebuilt inside OnPaint, so a new value
        /// takes effect on the next paint.
        /// </summary>
        [Browsable(true),
        Description("Layout of the control"),
        Category("Layout"), DefaultValue(typeof(Alignment), "Top")]
		public Alignment Align { get { return align;} set { align = value; Invalidate(); } }
        [Browsable(true), DefaultValue(true),
        Description("Paint the white reflex on top."), Category("Appearance")]
        public bool PaintTopReflex { get { return paintReflex; } set { paintReflex = value; Invalidate(); } }

		/// <summary>
		/// Builds the band from two three-point curves between the midpoints of opposite sides. The
		/// outer curve's middle point sits a fifth of the size in from the aligned edge, and the
		/// inner curve returns 4 pixels further in, so the band is 4 pixels thick at its centre and
		/// tapers to nothing at the ends. For a 100x50 rectangle aligned Top, the offset is 10, the
		/// outer curve runs (0,25),(50,10),(100,25) and the inner one runs (100,25),(50,14),(0,25).
		/// </summary>
		private GraphicsPath GenerateArcPath(RectangleF rectangle)
		{
			GraphicsPath result = new GraphicsPath();
			// An empty rectangle yields an empty path, so the fill in OnPaint draws nothing.
			if (rectangle.IsEmpty)
				return result;

			if (align == Alignment.Top || align == Alignment.Bottom)			
			{
                // For Bottom the offset is negative, which moves the peak up from the bottom edge
                // into the control; the value is truncated to whole pixels.
                int offset = (int)(align == Alignment.Top ? rectangle.Height / 5f : -rectangle.Height / 5f);
				PointF[] curve1 = new PointF[] { new PointF(rectangle.Left, rectangle.Top + rectangle.Height / 2f), 
                    new PointF(rectangle.Left + rectangle.Width / 2f, (int)(align == Alignment.Top ? rectangle.Top : rectangle.Bottom) + offset), 
                    new PointF(rectangle.Right, rectangle.Top + rectangle.Height / 2f)};

				PointF[] curve2 = new PointF[] { new PointF(rectangle.Right, rectangle.Top + rectangle.Height / 2f), 
                    new PointF(rectangle.Left + rectangle.Width / 2f, (int)(align == Alignment.Top ? rectangle.Top + 4f : rectangle.Bottom - 4f) + offset), 
                    new PointF(rectangle.Left, rectangle.Top + rectangle.Height / 2f)};
			
				result.AddCurve(curve1);
				result.AddCurve(curve2);
			}
			else
			{
                int offset = (int)(align == Alignment.Left ? rectangle.Width / 5f : -rectangle.Width / 5f);
				PointF[] curve1 = new PointF[] { new PointF(rectangle.Left + rectangle.Width / 2f, rectangle.Top), 
                    new PointF((int)(align == Alignment.Left ? rectangle.Left : rectangle.Right) + offset, rectangle.Top + rectangle.Height / 2f), 
                    new PointF(rectangle.Left + rectangle.Width / 2f, rectangle.Bottom)};

				PointF[] curve2 = new PointF[] { new PointF(rectangle.Left + rectangle.Width / 2f, rectangle.Top), 
                    new PointF((int)(align == Alignment.Left ? rectangle.Left + 4f : rectangle.Right - 4f) + offset, rectangle.Top + rectangle.Height / 2f), 
                    new PointF(rectangle.Left + rectangle.Width / 2f, rectangle.Bottom)};
			
				result.AddCurve(curve1);
				result.AddCurve(curve2);
			}
			// The inner curve ends at the outer curve's start point, so closing the figure only
			// seals the band.
			result.CloseFigure();

			return result;
        }

        /// <summary>
        /// Fills the area between the band's outer curve and the aligned edge, using integer
        /// division. AddLine first joins the curve's end to the edge corner, and CloseFigure
        /// returns to the start. For 100x50 aligned Top this traces (0,25),(50,10),(100,25), then
        /// (100,0) to (0,0).
        /// </summary>
        private void PaintReflex(Graphics g)
        {
            GraphicsPath path = new GraphicsPath();
            if (align == Alignment.Top || align == Alignment.Bottom)
            {
                int offset = align == Alignment.Top ? ClientRectangle.Height / 5 : -ClientRectangle.Height / 5;

                PointF[] curve = new PointF[] {
                    new PointF(ClientRectangle.Left, ClientRectangle.Top + ClientRectangle.Height / 2),
                    new PointF(ClientRectangle.Left + ClientRectangle.Width / 2, (align == Alignment.Top ? ClientRectangle.Top : ClientRectangle.Bottom) + offset),
                    new PointF(ClientRectangle.Right, ClientRectangle.Top + ClientRectangle.Height / 2) };
                path.AddCurve(curve);
                path.AddLine(ClientRectangle.Right, align == Alignment.Top ? ClientRectangle.Top : ClientRectangle.Bottom,
                    ClientRectangle.Left, align == Alignment.Top ? ClientRectangle.Top : ClientRectangle.Bottom);
            }
            else
            {
                int offset = align == Alignment.Left ? ClientRectangle.Width / 5 : -ClientRectangle.Width / 5;

                PointF[] curve = new PointF[] {
                    new PointF(ClientRectangle.Left + ClientRectangle.Width / 2, ClientRectangle.Top),
                    new PointF((align == Alignment.Left ? ClientRectangle.Left : ClientRectangle.Right) + offset, ClientRectangle.Top + ClientRectangle.Height / 2),
                    new PointF(ClientRectangle.Left + ClientRectangle.Width / 2, ClientRectangle.Bottom) };
                path.AddCurve(curve);
                path.AddLine(align == Alignment.Left ? ClientRectangle.Left : ClientRectangle.Right, ClientRectangle.Bottom,
                    align == Alignment.Left ? ClientRectangle.Left : ClientRectangle.Right, ClientRectangle.Top);
            }
            path.CloseFigure();

            // A PathGradientBrush maps blend position 0 to the path boundary and 1 to its centre
            // point. The highlight is therefore clear at the boundary, reaches alpha 60 at 80
            // percent of the way in, and peaks at alpha 120 in the middle.
            PathGradientBrush brush = new PathGradientBrush(path);
            ColorBlend b = new ColorBlend(3);
            b.Colors = new Color[3] { Color.Transparent, Color.FromArgb(60, Color.White), Color.FromArgb(120, Color.White) };
            b.Positions = new float[3] { 0f, 0.8f, 1f };
            brush.InterpolationColors = b;

            g.FillPath(brush, path);
            brush.Dispose();
            path.Dispose();
        }

        /// <summary>
        /// Limits the window to the area between the band's inner curve and the aligned edge, which
        /// hides the concave side of the arc. Top and Bottom add one pixel to the fifth of the
        /// height: for 100x50 Top, the curve passes (50,15) and the region is everything above it.
        /// Left and Right use the width fifth without that extra pixel.
        /// </summary>
        private void SetRegion()
        {
            GraphicsPath path = new GraphicsPath();
            if (align == Alignment.Top || align == Alignment.Bottom)
            {
                int offset = align == Alignment.Top ? 1 + ClientRectangle.Height / 5 : -(1 + ClientRectangle.Height / 5);

                PointF[] curve = new PointF[] {
                    new PointF(ClientRectangle.Left, ClientRectangle.Top + ClientRectangle.Height / 2),
                    new PointF(ClientRectangle.Left + ClientRectangle.Width / 2, align == Alignment.Top ? ClientRectangle.Top + 4 + offset : ClientRectangle.Bottom - 4 + offset),
                    new PointF(ClientRectangle.Right, ClientRectangle.Top + ClientRectangle.Height / 2) };
                path.AddCurve(curve);
                path.AddLine(ClientRectangle.Right, align == Alignment.Top ? ClientRectangle.Top : ClientRectangle.Bottom,
                    ClientRectangle.Left, align == Alignment.Top ? ClientRectangle.Top : ClientRectangle.Bottom);
            }
            else
            {
                int offset = align == Alignment.Left ? ClientRectangle.Width / 5 : -ClientRectangle.Width / 5;

                PointF[] curve = new PointF[] {
                    new PointF(ClientRectangle.Left + ClientRectangle.Width / 2, ClientRectangle.Bottom),
                    new PointF(align == Alignment.Left ? ClientRectangle.Left + 4 + offset : ClientRectangle.Right - 4 + offset, ClientRectangle.Top + ClientRectangle.Height / 2),
                    new PointF(ClientRectangle.Left + ClientRectangle.Width / 2, ClientRectangle.Top) }; ;
                path.AddCurve(curve);
                path.AddLine(align == Alignment.Left ? ClientRectangle.Left : ClientRectangle.Right, ClientRectangle.Top,
                    align == Alignment.Left ? ClientRectangle.Left : ClientRectangle.Right, ClientRectangle.Bottom);
            }
            path.CloseFigure();

            // Assigning Region clips both the control's drawing and its mouse hit testing to this
            // path.
            Region = new Region(path);
            path.Dispose();
        }

		public Arc()
		{
            // Double buffering, together with painting everything in WM_PAINT and user painting,
            // draws the control in one pass.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.ContainerControl, false);
            // Must come before InitializeComponent, because Control rejects a transparent
            // BackColor with an exception when this style is off.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			InitializeComponent();
        }

		private void InitializeComponent()
		{
            Name = "Arc";
            BackColor = Color.Transparent;
		}

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paints the transparent background here because OnPaintBackground is overridden to do
            // nothing.
            base.OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.SetClip(ClientRectangle);

            // The band is drawn before the reflex so the highlight lies on top. The region is set
            // last, so it takes effect for later paints.
            using(GraphicsPath path = GenerateArcPath(ClientRectangle))
                using (Brush brush = new SolidBrush(Colors.Shadow))
                {
                    e.Graphics.FillPath(brush, path);
                }
            if (paintReflex)
            {
                PaintReflex(e.Graphics);
            }
            SetRegion();
        }

        /// <summary>
        /// Left empty so the background is painted only once, from OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
    }
}
