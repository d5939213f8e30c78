/*
 * Draws a progress bar by subclassing the WinForms ProgressBar and doing all painting itself. The
 * constructor sets the paint styles and defaults, then builds the rounded clip region and the
 * background path, and rebuilds both on every Resize. OnPaint fills the background, sizes the bar
 * from Value, draws the border, and adds a gloss or a flat overlay depending on Enabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using ZALNERO.Common.UI.Logic;

namespace ZALNERO.Common.UI
{
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.ProgressBar.bmp")]
	public class ProgressBar : System.Windows.Forms.ProgressBar
	{
		#region fields
		/// <summary>
		/// Starts as an empty path so the first OnPaint can dispose it before replacing it.
		/// </summary>
		private GraphicsPath barPath = new GraphicsPath();
		private GraphicsPath backgroundPath;
		#endregion


		#region properties

		/// <summary>
		/// Set the backColor property
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "Transparent")]
		public new Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}
		#endregion

		#region methods

		public ProgressBar()
		{
			Name = "ProgressBar";

			SetStyle(		ControlStyles.ResizeRedraw
						|	ControlStyles.AllPaintingInWmPaint
						|	ControlStyles.UserPaint
						|	ControlStyles.OptimizedDoubleBuffer
						|	ControlStyles.SupportsTransparentBackColor  
						, true);

			InitializeComponent();

			// Must run before the first paint, because OnPaint uses backgroundPath without a null
			// check.
			CalcRectangles();

			Resize += new EventHandler(ProgressBar_Resize);
		}
		
		private void InitializeComponent()
		{
			BackColor		= Color.Transparent;
			Font			= Fonts.Normal;
			Margin			= new Padding(0,0,0,0);
		}
		
		/// <summary>
		/// Calculates the rectangles
		/// </summary>
		/// <remarks>recalculates the rectangles when the size changed</remarks>
		private void CalcRectangles()
		{
			RectangleF outer = ClientRectangle;
			outer.Inflate(-1, -1);
			GraphicsPath p = Shapes.GetRectanglePath(outer, Corners.All, 3);
			// Clips the control to a rounded rectangle inset by one pixel on each side.
			this.Region = new Region(p);
			p.Dispose();
			
			// For a 100x20 client, outer is (1,1,98,18), then (0,0,98,18) after the shift, and
			// (1,1,96,16) after shrinking.
			outer.Offset(-1, -1);
			outer.Inflate(-1, -1);
			if (backgroundPath != null) backgroundPath.Dispose();
			backgroundPath = Shapes.GetRectanglePath(outer, Corners.All, 3);
		}
		#endregion

		#region eventhandlers

		/// <summary>
		/// Eventhandler for Paint event
		/// </summary>
		/// <param name="e">necessary forwarded information for the event </param>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			Brush b = new HatchBrush(
												HatchStyle.Vertical,
												Color.White,
												Colors.GreenLight);

			e.Graphics.FillPath(b, backgroundPath);

			RectangleF r = backgroundPath.GetBounds();

			// With Minimum 0, Maximum 100, Value 25 and width 96, the bar is 96 - 96*75/100 = 24
			// wide. Equal bounds give zero width and avoid a division by zero.
			if (Maximum != Minimum)
				r.Width					-= r.Width * ((float)(Maximum - Value) / (float)(Maximum - Minimum));
			else
				r.Width					= 0;
			
			barPath.Dispose();
			barPath					= Shapes.GetRectanglePath(r, Corners.TopLeft | Corners.BottomLeft, 3);

			b.Dispose();
			b						= new HatchBrush(
																HatchStyle.Vertical,
																Color.White,
																Color.FromArgb(0, 78, 99));

			e.Graphics.FillPath(b, barPath);

			Pen p					= new Pen(Color.White); 
			e.Graphics.DrawPath(p, backgroundPath);

			if (Enabled)
			{
				// Halving the height limits the gloss to the top half of the bar.
				r.Height			/= 2;
				Shapes.DrawGradientRectangle(e.Graphics, r, 3, Colors.WhiteDisabled, Colors.WhiteTransparentLight, 90);
			}
			else
			{
				Shapes.DrawRectangle(e.Graphics, r, Corners.TopLeft | Corners.BottomLeft, 3, Colors.WhiteDisabled);
			}
			
			b.Dispose();
			p.Dispose();
		}
		/// <summary>
		/// Event handler for the resize event
		/// </summary>
		/// <param name="sender">required but unused</param>
		/// <param name="e">required but unused</param>
		void ProgressBar_Resize(object sender, EventArgs e)
		{
			CalcRectangles();
		}
		#endregion
	}
}
