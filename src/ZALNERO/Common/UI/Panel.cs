/*
 * Holds four panel types used by the layout. Panel clips itself to a rounded rectangle by
 * rebuilding its Region from CornerRadius and RoundCorners whenever either property or its size
 * changes; MenuPanel builds on that with menu-column sizes and spacing. FlowPanel only makes its
 * background transparent, and ContentFrame paints a gradient frame with a white border rather than
 * clipping.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// A panel with rounded corners: the control is cut to the rounded shape.
	/// </summary>
	public class Panel : System.Windows.Forms.Panel
	{
		int cornerRadius = Measures.RoundedCorners.Type5;
		Corners roundCorners = Corners.All;

		public Panel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
		}

		[Category("Appearance"), DefaultValue(Measures.RoundedCorners.Type5)]
		public int CornerRadius
		{
			get { return cornerRadius; }
			set
			{
				cornerRadius = value;
				UpdateShape();
			}
		}

		[Category("Appearance"), DefaultValue(Corners.All)]
		public Corners RoundCorners
		{
			get { return roundCorners; }
			set
			{
				roundCorners = value;
				UpdateShape();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// The shape is rebuilt before base.OnResize raises Resize, so handlers already see the
			// new Region.
			UpdateShape();
			base.OnResize(e);
		}

		private void UpdateShape()
		{
			// The path is needed only to build the Region and is disposed straight after;
			// Invalidate then repaints inside the new outline.
			using (GraphicsPath path = Shapes.GetRectanglePath(ClientRectangle, roundCorners, cornerRadius))
			{
				Region = new Region(path);
			}
			Invalidate();
		}
	}

	/// <summary>
	/// A transparent flow-layout panel.
	/// </summary>
	public class FlowPanel : FlowLayoutPanel
	{
		public FlowPanel()
		{
			BackColor = Color.Transparent;
		}
	}

	/// <summary>
	/// The translucent panel of the menu column, holding its icon buttons.
	/// </summary>
	public class MenuPanel : Panel
	{
		public MenuPanel()
		{
			Size = new Size(Measures.MenuPanel.Width, Measures.MenuPanel.Height);
			Margin = new Padding(Measures.MenuPanel.MarginLeft, Measures.MenuPanel.MarginTop, Measures.MenuPanel.MarginRight, Measures.MenuPanel.MarginBottom);
			Padding = new Padding(Measures.Menu.PaddingLeft, Measures.Menu.PaddingTop, Measures.Menu.PaddingRight, Measures.Menu.PaddingBottom);
		}
	}

	/// <summary>
	/// The content area of the templates: a white rounded frame; the controls in it take their
	/// content-frame colours.
	/// </summary>
	public class ContentFrame : System.Windows.Forms.Panel
	{
		public ContentFrame()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Size = new Size(Measures.Contentframe.Width, Measures.Contentframe.Height);
			Margin = new Padding(Measures.Contentframe.MarginLeft, 0, Measures.Contentframe.MarginRight, 0);
			Padding = new Padding(Measures.Contentframe.PaddingLeft, Measures.Contentframe.PaddingTop, Measures.Contentframe.PaddingRight, Measures.Contentframe.PaddingBottom);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			float inset = Measures.Contentframe.BorderWidth;
			// The frame is inset by BorderWidth on every side and also stops ReflexHeight above
			// the bottom: for a 400 by 300 panel with a width of 2 and a height of 10, it is the
			// 396 by 286 rectangle at 2,2.
			RectangleF frame = new RectangleF(inset, inset, Width - 2 * inset, Height - 2 * inset - Measures.Contentframe.ReflexHeight);
			Shapes.DrawGradientRectangle(e.Graphics, frame, Measures.RoundedCorners.Type5, Colors.ContentframeLight, Colors.ContentBackgroundDark, 90);
			using (GraphicsPath path = Shapes.GetRectanglePath(frame, Corners.All, Measures.RoundedCorners.Type5))
			{
				// The border follows the same rounded path, with a pen width equal to the inset
				// truncated to whole pixels.
				Shapes.DrawBorder(e.Graphics, path, Color.White, (int)inset);
			}
			base.OnPaint(e);
		}
	}
}
