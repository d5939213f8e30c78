/*
 * Paints a translucent rounded box with a caption strip across its top and, when CanToggle is set,
 * folds and unfolds it by clicks on that strip. A click flips the folded flag, stores the current
 * height before folding, picks a target height and starts a timer. Each tick moves Height one
 * fixed step toward the target until it lands there and stops. The chevron drawn in the caption
 * points down while folded and up while open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// A group of the menu column under a caption. With CanToggle set, a click on the caption
	/// folds the box to its caption and the next one unfolds it, animated.
	/// </summary>
	public class MenuGroupBox : System.Windows.Forms.Panel
	{
		/// <summary>
		/// How the caption text is laid out.
		/// </summary>
		public enum FormatFlag
		{
			Wrap = 0,
			/// <summary>
			/// The value is cast straight to StringFormatFlags when painting; Wrap, being zero,
			/// sets no flag.
			/// </summary>
			NoWrap = StringFormatFlags.NoWrap
		}

		/// <summary>
		/// How the caption is decorated.
		/// </summary>
		public enum CaptionStyleEnum
		{
			None
		}

		readonly Timer animation = new Timer();
		bool folded;
		int unfoldedHeight;
		int targetHeight;

		public MenuGroupBox()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			BackColor = Color.Transparent;
			Size = new Size(Measures.MenuGroupBox.Width, Measures.MenuGroupBox.Height);
			// The minimum height equals the caption height, the same height a fold animates to.
			MinimumSize = new Size(0, Measures.MenuGroupBox.CaptionHeight);
			Padding = new Padding(12, 25, 12, 8);
			RoundedCorners = Corners.All;
			animation.Interval = Measures.MenuGroupBox.TimerInterval;
			animation.Tick += Animate;
		}

		[Category("Behavior"), DefaultValue(false)]
		public bool CanToggle { get; set; }

		[Category("Appearance"), DefaultValue(FormatFlag.Wrap)]
		public FormatFlag CaptionFormatFlag { get; set; }

		[Category("Appearance"), DefaultValue(CaptionStyleEnum.None)]
		public CaptionStyleEnum CaptionStyle { get; set; }

		[Category("Appearance"), DefaultValue(HorizontalAlignment.Left)]
		public HorizontalAlignment CaptionTextAlign { get; set; }

		[Category("Appearance"), DefaultValue(Corners.All)]
		public Corners RoundedCorners { get; set; }

		private Rectangle CaptionRectangle
		{
			get { return new Rectangle(0, 0, Width, Measures.MenuGroupBox.CaptionHeight); }
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (CanToggle && CaptionRectangle.Contains(e.Location))
			{
				folded = !folded;
				if (folded)
					unfoldedHeight = Height;
				targetHeight = folded ? Measures.MenuGroupBox.CaptionHeight : unfoldedHeight;
				animation.Start();
			}
			base.OnMouseClick(e);
		}

		/// <summary>
		/// Moves the height AnimationTime pixels towards the target on each tick.
		/// </summary>
		private void Animate(object sender, EventArgs e)
		{
			int remaining = targetHeight - Height;
			// With a step of 10 and a move from 100 down to 30, ticks give 90, 80 and so on to 40;
			// the remaining 10 is then within one step, so Height is set to 30 and the timer
			// stops.
			if (Math.Abs(remaining) <= Measures.MenuGroupBox.AnimationTime)
			{
				Height = targetHeight;
				animation.Stop();
			}
			else
			{
				Height += Math.Sign(remaining) * Measures.MenuGroupBox.AnimationTime;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// One pixel less in each direction keeps the right and bottom edges of the outline
			// inside the control.
			Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
			Shapes.DrawGradientRectangle(g, bounds, RoundedCorners, Measures.RoundedCorners.Type3, Colors.WhiteTransparent, Colors.WhiteTransparentLight, 90);
			if (Measures.MenuGroupBox.DrawBorder)
				Shapes.DrawRectangle(g, bounds, RoundedCorners, Measures.RoundedCorners.Type3, Colors.WhiteTransparent);

			Rectangle caption = CaptionRectangle;
			caption.X += Padding.Left;
			caption.Width -= Padding.Horizontal;
			if (CanToggle)
			{
				int diameter = Measures.MenuGroupBox.ChevronDiameter;
				// The chevron circle sits ChevronMargin from the right edge, centred vertically in
				// the caption strip, and the caption text is then narrowed to leave it free.
				Rectangle chevron = new Rectangle(Width - Measures.MenuGroupBox.ChevronMargin - diameter, (Measures.MenuGroupBox.CaptionHeight - diameter) / 2, diameter, diameter);
				using (Pen pen = new Pen(ForeColor))
				{
					g.DrawEllipse(pen, chevron);
				}
				Shapes.DrawArrow(g, chevron, folded ? ArrowDirection.Down : ArrowDirection.Up, ForeColor);
				caption.Width -= diameter + Measures.MenuGroupBox.ChevronOffsetX;
			}
			// Center and Right map to their middle alignments; any other value gives MiddleLeft.
			ContentAlignment align = CaptionTextAlign == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter
				: CaptionTextAlign == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
			using (StringFormat format = new StringFormat((StringFormatFlags)CaptionFormatFlag))
			{
				Shapes.DrawText(g, caption, Text, Font, align, Enabled ? ForeColor : SystemColors.GrayText, format);
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				animation.Dispose();
			base.Dispose(disposing);
		}
	}
}
