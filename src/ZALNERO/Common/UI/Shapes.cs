using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// The drawing helpers that the controls paint themselves with.
	/// </summary>
	public static class Shapes
	{
		#region Paths

		/// <summary>
		/// A new path of the rectangle whose given corners are rounded with the given radius; the
		/// caller disposes it.
		/// </summary>
		public static GraphicsPath GetRectanglePath(RectangleF rect, Corners corners, int radius)
		{
			float diameter = Math.Min(radius * 2, Math.Min(rect.Width, rect.Height));
			GraphicsPath path = new GraphicsPath();
			AddCorner(path, corners, Corners.TopLeft, rect.X, rect.Y, diameter, 180);
			AddCorner(path, corners, Corners.TopRight, rect.Right - diameter, rect.Y, diameter, 270);
			AddCorner(path, corners, Corners.BottomRight, rect.Right - diameter, rect.Bottom - diameter, diameter, 0);
			AddCorner(path, corners, Corners.BottomLeft, rect.X, rect.Bottom - diameter, diameter, 90);
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// A quarter arc in the box at (x, y) when the corner is rounded, else the box's outer point.
		/// </summary>
		private static void AddCorner(GraphicsPath path, Corners corners, Corners corner, float x, float y, float diameter, float startAngle)
		{
			if ((corners & corner) != 0 && diameter >= 1)
			{
				path.AddArc(x, y, diameter, diameter, startAngle, 90);
				return;
			}
			float cornerX = corner == Corners.TopLeft || corner == Corners.BottomLeft ? x : x + diameter;
			float cornerY = corner == Corners.TopLeft || corner == Corners.TopRight ? y : y + diameter;
			path.AddLine(cornerX, cornerY, cornerX, cornerY);
		}

		/// <summary>
		/// The rectangle of the given size placed in bounds by the alignment.
		/// </summary>
		public static Rectangle GetAlignPlacement(ContentAlignment align, Rectangle bounds, Size size)
		{
			int x = bounds.X;
			int y = bounds.Y;
			StringAlignment horizontal = Horizontal(align);
			StringAlignment vertical = Vertical(align);
			if (horizontal == StringAlignment.Center)
				x += (bounds.Width - size.Width) / 2;
			else if (horizontal == StringAlignment.Far)
				x = bounds.Right - size.Width;
			if (vertical == StringAlignment.Center)
				y += (bounds.Height - size.Height) / 2;
			else if (vertical == StringAlignment.Far)
				y = bounds.Bottom - size.Height;
			return new Rectangle(new Point(x, y), size);
		}

		#endregion

		#region Text

		/// <summary>
		/// Single-line text, vertically centred, greyed when disabled, cut with an ellipsis when
		/// it does not fit and endEllipsis is set.
		/// </summary>
		public static void DrawText(Graphics g, Rectangle rect, string text, Font font, HorizontalAlignment align, Color color, bool enabled, bool endEllipsis)
		{
			using (StringFormat format = CreateFormat(Horizontal(align), StringAlignment.Center, HotkeyPrefix.None, false))
			{
				format.Trimming = endEllipsis ? StringTrimming.EllipsisCharacter : StringTrimming.None;
				DrawString(g, rect, text, font, enabled ? color : SystemColors.GrayText, format);
			}
		}

		public static void DrawText(Graphics g, Rectangle rect, string text, Font font, HorizontalAlignment align, Color color, HotkeyPrefix hotkeyPrefix)
		{
			DrawText(g, rect, text, font, align, color, hotkeyPrefix, true);
		}

		public static void DrawText(Graphics g, Rectangle rect, string text, Font font, HorizontalAlignment align, Color color, HotkeyPrefix hotkeyPrefix, bool enabled)
		{
			using (StringFormat format = CreateFormat(Horizontal(align), StringAlignment.Center, hotkeyPrefix, false))
			{
				DrawString(g, rect, text, font, enabled ? color : SystemColors.GrayText, format);
			}
		}

		public static void DrawText(Graphics g, Rectangle rect, string text, Font font, ContentAlignment align, Color color, HotkeyPrefix hotkeyPrefix)
		{
			DrawText(g, rect, text, font, align, color, hotkeyPrefix, false);
		}

		/// <summary>
		/// Text placed by the alignment; an auto-sized control keeps it on one line, another wraps
		/// it.
		/// </summary>
		public static void DrawText(Graphics g, Rectangle rect, string text, Font font, ContentAlignment align, Color color, HotkeyPrefix hotkeyPrefix, bool autoSize)
		{
			using (StringFormat format = CreateFormat(Horizontal(align), Vertical(align), hotkeyPrefix, !autoSize))
			{
				DrawString(g, rect, text, font, color, format);
			}
		}

		/// <summary>
		/// Text placed by the alignment, with the other settings of the given format.
		/// </summary>
		public static void DrawText(Graphics g, Rectangle rect, string text, Font font, ContentAlignment align, Color color, StringFormat stringFormat)
		{
			using (StringFormat format = new StringFormat(stringFormat))
			{
				format.Alignment = Horizontal(align);
				format.LineAlignment = Vertical(align);
				DrawString(g, rect, text, font, color, format);
			}
		}

		private static StringFormat CreateFormat(StringAlignment horizontal, StringAlignment vertical, HotkeyPrefix hotkeyPrefix, bool wrap)
		{
			StringFormat format = new StringFormat();
			format.Alignment = horizontal;
			format.LineAlignment = vertical;
			format.HotkeyPrefix = hotkeyPrefix;
			if (!wrap)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			return format;
		}

		private static void DrawString(Graphics g, Rectangle rect, string text, Font font, Color color, StringFormat format)
		{
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.DrawString(text, font, brush, rect, format);
			}
		}

		private static StringAlignment Horizontal(HorizontalAlignment align)
		{
			return align == HorizontalAlignment.Center ? StringAlignment.Center
				: align == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
		}

		private static StringAlignment Horizontal(ContentAlignment align)
		{
			if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
				return StringAlignment.Center;
			if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
				return StringAlignment.Far;
			return StringAlignment.Near;
		}

		private static StringAlignment Vertical(ContentAlignment align)
		{
			if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
				return StringAlignment.Center;
			if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				return StringAlignment.Far;
			return StringAlignment.Near;
		}

		#endregion

		#region Fills, reflexes, borders and shadows

		/// <summary>
		/// Fills the rounded rectangle with a gradient from color1 to color2 at the given angle.
		/// </summary>
		public static void DrawGradientRectangle(Graphics g, RectangleF rect, Corners corners, int radius, Color color1, Color color2, int angle)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			using (GraphicsPath path = GetRectanglePath(rect, corners, radius))
			using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, (float)angle))
			{
				g.FillPath(brush, path);
			}
		}

		public static void DrawGradientRectangle(Graphics g, RectangleF rect, int radius, Color color1, Color color2, int angle)
		{
			DrawGradientRectangle(g, rect, Corners.All, radius, color1, color2, angle);
		}

		/// <summary>
		/// The gloss on the upper half of the rectangle.
		/// </summary>
		public static void DrawMediumReflex(Graphics g, RectangleF rect, int radius, Color color1, Color color2, int angle)
		{
			RectangleF upper = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height / 2);
			DrawGradientRectangle(g, upper, Corners.TopLeft | Corners.TopRight, radius, color1, color2, angle);
		}

		public static void DrawMediumReflex(Graphics g, Rectangle rect, int radius)
		{
			DrawMediumReflex(g, rect, radius, Color.FromArgb(150, Color.White), Color.FromArgb(30, Color.White), 90);
		}

		/// <summary>
		/// The mirror image of a button on the surface below it, fading downwards.
		/// </summary>
		public static void DrawBottomReflex(Graphics g, Rectangle rect)
		{
			DrawGradientRectangle(g, rect, Corners.BottomLeft | Corners.BottomRight, 5, Color.FromArgb(60, Color.White), Color.Transparent, 90);
		}

		/// <summary>
		/// The grey veil over a disabled control.
		/// </summary>
		public static void DrawDisabledReflex(Graphics g, Rectangle rect)
		{
			DrawGradientRectangle(g, rect, Corners.All, 5, Color.FromArgb(120, Color.Gray), Color.FromArgb(160, Color.Gray), 90);
		}

		public static void DrawRectangle(Graphics g, RectangleF rect, Corners corners, int radius, Color color)
		{
			using (GraphicsPath path = GetRectanglePath(rect, corners, radius))
			using (Pen pen = new Pen(color))
			{
				g.DrawPath(pen, path);
			}
		}

		public static void DrawBorder(Graphics g, GraphicsPath path, Color color, int width)
		{
			using (Pen pen = new Pen(color, width))
			{
				g.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// A soft shadow: the path drawn in widening, fading strokes.
		/// </summary>
		public static void DrawSimpleShadow(Graphics g, GraphicsPath path, Color color)
		{
			for (int width = 5; width >= 1; width -= 2)
			{
				using (Pen pen = new Pen(Color.FromArgb(color.A / (width + 1), color), width))
				{
					pen.LineJoin = LineJoin.Round;
					g.DrawPath(pen, path);
				}
			}
		}

		public static void DrawSimpleShadow(Graphics g, RectangleF rect, Color color, Corners corners, int radius)
		{
			using (GraphicsPath path = GetRectanglePath(rect, corners, radius))
			{
				DrawSimpleShadow(g, path, color);
			}
		}

		#endregion

		#region Symbols and images

		public static void DrawArrow(Graphics g, RectangleF rect, ArrowDirection direction, Color color)
		{
			float centerX = rect.X + rect.Width / 2;
			float centerY = rect.Y + rect.Height / 2;
			float half = Math.Min(rect.Width, rect.Height) / 4;
			PointF[] points;
			switch (direction)
			{
				case ArrowDirection.Up:
					points = new[] { new PointF(centerX - half, centerY + half / 2), new PointF(centerX + half, centerY + half / 2), new PointF(centerX, centerY - half / 2) };
					break;
				case ArrowDirection.Left:
					points = new[] { new PointF(centerX + half / 2, centerY - half), new PointF(centerX + half / 2, centerY + half), new PointF(centerX - half / 2, centerY) };
					break;
				case ArrowDirection.Right:
					points = new[] { new PointF(centerX - half / 2, centerY - half), new PointF(centerX - half / 2, centerY + half), new PointF(centerX + half / 2, centerY) };
					break;
				default:
					points = new[] { new PointF(centerX - half, centerY - half / 2), new PointF(centerX + half, centerY - half / 2), new PointF(centerX, centerY + half / 2) };
					break;
			}
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.FillPolygon(brush, points);
			}
		}

		/// <summary>
		/// The X of a tab's close box.
		/// </summary>
		public static void DrawX(Graphics g, Rectangle rect, Color color)
		{
			Rectangle x = Rectangle.Inflate(rect, -3, -3);
			using (Pen pen = new Pen(color, 2))
			{
				g.DrawLine(pen, x.Left, x.Top, x.Right, x.Bottom);
				g.DrawLine(pen, x.Left, x.Bottom, x.Right, x.Top);
			}
		}

		/// <summary>
		/// The marker of a required field: a dot of the given size placed in rect by the alignment.
		/// </summary>
		public static void DrawRequiredIndicator(Graphics g, Rectangle rect, Size size, ContentAlignment align, Color color)
		{
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.FillEllipse(brush, GetAlignPlacement(align, rect, size));
			}
		}

		/// <summary>
		/// The image at its own size, placed in rect by the alignment; a null image draws nothing.
		/// </summary>
		public static void DrawImage(Graphics g, RectangleF rect, Image image, ContentAlignment align)
		{
			if (image == null)
				return;
			g.DrawImage(image, GetAlignPlacement(align, Rectangle.Round(rect), image.Size));
		}

		/// <summary>
		/// As DrawImage, with transparentColor keyed out when transparent is set.
		/// </summary>
		public static void DrawImage(Graphics g, Rectangle rect, Image image, ContentAlignment align, bool transparent, Color transparentColor)
		{
			if (image == null)
				return;
			using (ImageAttributes attributes = new ImageAttributes())
			{
				if (transparent)
					attributes.SetColorKey(transparentColor, transparentColor);
				Rectangle placement = GetAlignPlacement(align, rect, image.Size);
				g.DrawImage(image, placement, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		#endregion
	}
}
