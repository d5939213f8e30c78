namespace ZALNERO.Common.UI
{
	#region Using Directives

	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;
	using ZALNERO.Common.UI.Logic;

	#endregion

	/// <summary>
	/// Owner drawn tool tip.
	/// </summary>
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.ToolTip.bmp")]
	[DefaultEvent("Popup")]
	[ProvideProperty("ToolTip", typeof(Control))]
	[ToolboxItemFilter("ZALNERO.Common.UI")]
	public class ToolTip : System.Windows.Forms.ToolTip
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToolTip"/> class.
		/// </summary>
		public ToolTip()
		{
			// Draw is raised only when OwnerDraw is true; without it the handler never runs and
			// the system tip is shown.
			this.OwnerDraw = true;
			this.Draw += ToolTipDraw;
			this.Popup += this.ToolTipPopup;
			this.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Draws the tool tip.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DrawToolTipEventArgs"/> instance containing the event data.</param>
		private static void ToolTipDraw(object sender, DrawToolTipEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			RectangleF bounds = e.Bounds;

			System.Drawing.Drawing2D.GraphicsPath gp  = Shapes.GetRectanglePath(bounds, Corners.None, 3);
			Brush backgroundBrush = new SolidBrush(Colors.LightYellow);
			g.FillRectangle(backgroundBrush, bounds);
			Shapes.DrawBorder(g, gp, Color.White, 1);
			backgroundBrush.Dispose();
			gp.Dispose();

			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			Shapes.DrawText(g, Rectangle.Truncate(bounds), e.ToolTipText, Fonts.Normal, HorizontalAlignment.Center, Color.Black, System.Drawing.Text.HotkeyPrefix.None);
		}

		/// <summary>
		/// Sets the size of the tool tip before it is shown.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PopupEventArgs"/> instance containing the event data.</param>
		private void ToolTipPopup(object sender, PopupEventArgs e)
		{
			// Measured with the same font used for drawing, then padded by 14 in width and 16 in
			// height, so text measuring 100x13 gives a 114x29 tip.
			Size s = TextRenderer.MeasureText(this.GetToolTip(e.AssociatedControl), Fonts.Normal);
			s.Height = s.Height + 16;
			s.Width = s.Width + 14;
			e.ToolTipSize = s;
		}
	}
}
