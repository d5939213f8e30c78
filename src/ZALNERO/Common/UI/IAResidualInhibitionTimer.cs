/*
 * Draws a clickable progress bar that runs a one-minute countdown and then counts up on a
 * ten-minute scale. The baseline runs from the left margin to the right margin, with a tick at one
 * third of the width. The left third is the speaker phase and the rest is the timer phase. A click
 * calls Start or Stop, and a one-second WinForms Timer drives timer_Tick, which moves the shared
 * sec, speakerActiv and timerActiv state. Every tick invalidates the control, and OnPaint
 * recomputes positions from the current Width before drawing the background, baseline, both phase
 * brackets and the marker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	public class IAResidualInhibitionTimer : UserControl
	{
		private IContainer components = null;

		private readonly int buttomSpace = 35;

		private readonly int cornerRadius = 5;

		private readonly Corners corners = Corners.All;

		private readonly Font font = new Font("Tahoma", 14f, FontStyle.Regular, GraphicsUnit.Pixel);

		private readonly int margin = 20;

		private readonly int markerHeight = 25;

		private readonly int markerRadius = 24;

		private int sec = 60;

		/// <summary>
		/// Length of the speaker phase in seconds; it sets how sec maps onto the left segment.
		/// </summary>
		private readonly double speakerSek = 60.0;

		private double speakerUnits = 1.0;

		private readonly Timer timer = new Timer();

		/// <summary>
		/// Seconds the timer phase spans before the marker is clamped at endX; sec keeps counting
		/// past it.
		/// </summary>
		private readonly double timerSek = 600.0;

		private double timerUnits = 1.0;

		private int endX;

		private int noReturnX;

		private bool speakerActiv;

		private int startX;

		private bool testActiv;

		private bool timerActiv;

		private readonly bool useLightColor;

		public IAResidualInhibitionTimer()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ContainerControl, true);
			InitializeComponent();
		}

		/// <summary>
		/// Runs on every paint, so the layout follows resizes. With the default width of 199,
		/// startX is 20, endX is 179 and noReturnX is 66. That gives speakerUnits = 46/60 ≈ 0.767
		/// and timerUnits = 113/600 ≈ 0.188 pixels per second.
		/// </summary>
		private void CalculatePositions()
		{
			startX = margin;
			endX = Width - margin;
			noReturnX = Width / 3;
			speakerUnits = (noReturnX - startX) / speakerSek;
			timerUnits = (endX - noReturnX) / timerSek;
		}

		private int GetMarkerXPosition()
		{
			if (speakerActiv)
			{
				// In the speaker phase sec counts down from 60, so the marker moves right. With
				// width 199, sec=30 gives (int)(0.767*30)+20 = 43, and sec=0 would land at
				// noReturnX.
				return (int)(speakerUnits * (speakerSek - sec)) + startX;
			}
			if (timerActiv)
			{
				// In the timer phase sec counts up from 1. With width 199, sec=120 gives 22+66 =
				// 88. Past about 600 s the position is capped at endX so the marker stays on the
				// line.
				return (int)(timerUnits * sec) + noReturnX > endX ? endX : (int)(timerUnits * sec) + noReturnX;
			}
			// Between the phases (sec 0, test still running) the marker sits on the tick. When
			// idle it sits at the left end.
			return testActiv ? noReturnX : startX;
		}

		private string GetTimeAsText()
		{
			if (speakerActiv)
			{
				return sec + " sek";
			}
			// Under a minute, plain seconds are shown. At 60 or more it switches to m:ss, padding
			// seconds below 10, so 125 becomes "2:05" and 70 becomes "1:10".
			if (sec < 60)
			{
				return sec + " sek";
			}
			return sec % 60 >= 10 ? sec / 60 + ":" + sec % 60 : sec / 60 + ":0" + sec % 60;
		}

		/// <summary>
		/// Any mouse press toggles: it stops a running test, otherwise it starts a new one.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (testActiv)
			{
				Stop();
			}
			else
			{
				Start();
			}
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// OnPaintBackground is overridden to do nothing, so the base background is painted
			// here explicitly. With a transparent BackColor, nothing else is drawn.
			base.OnPaintBackground(e);
			if (BackColor != Color.Transparent)
			{
				Rectangle clientRectangle = ClientRectangle;
				// Skips drawing when the client area is empty, which also keeps CalculatePositions
				// from working on a zero width.
				if (clientRectangle.Height > 0 && clientRectangle.Width > 0)
				{
					CalculatePositions();
					e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					PaintBackground(e.Graphics);
					PaintBaseLine(e.Graphics);
					PaintSpeakerPart(e.Graphics);
					PaintTimerPart(e.Graphics);
					PaintMarker(e.Graphics);
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		private void PaintBackground(Graphics g)
		{
			Brush brush = new SolidBrush(BackColor);
			GraphicsPath rectanglePath = Shapes.GetRectanglePath(ClientRectangle, corners, cornerRadius);
			g.FillPath(brush, rectanglePath);
			brush.Dispose();
		}

		private void PaintBaseLine(Graphics g)
		{
			// The baseline spans the same startX to endX range as CalculatePositions, and the tick
			// at Width / 3 matches noReturnX.
			Point p = new Point(margin, Height / 2);
			Point p2 = new Point(Width - margin, Height / 2);
			Point p3 = new Point(Width / 3, Height / 2);
			if (useLightColor)
			{
				using (Pen pen = new Pen(Color.White, 1f))
				{
					pen.EndCap = LineCap.Round;
					pen.StartCap = LineCap.Round;
					g.DrawLine(pen, p, p2);
				}
				using (Pen tickPen = new Pen(Color.White, 2f))
				{
					tickPen.EndCap = LineCap.Round;
					tickPen.StartCap = LineCap.Round;
					Point tickTop = p3;
					Point tickBottom = p3;
					tickTop.Offset(0, -10);
					tickBottom.Offset(0, 10);
					g.DrawLine(tickPen, tickTop, tickBottom);
				}
			}
			else
			{
				using (Pen pen = new Pen(Color.Black, 2f))
				{
					pen.EndCap = LineCap.Round;
					pen.StartCap = LineCap.Round;
					g.DrawLine(pen, p, p2);
				}
				using (Pen tickPen = new Pen(Color.Black, 2f))
				{
					tickPen.EndCap = LineCap.Round;
					tickPen.StartCap = LineCap.Round;
					Point tickTop = p3;
					Point tickBottom = p3;
					tickTop.Offset(0, -10);
					tickBottom.Offset(0, 10);
					g.DrawLine(tickPen, tickTop, tickBottom);
				}
			}
		}

		private void PaintMarker(Graphics g)
		{
			// The marker is a vertical stroke of markerHeight standing on the baseline, with a
			// button image centred over its top.
			Point p = new Point(GetMarkerXPosition(), Height / 2 - markerHeight);
			Point p2 = new Point(GetMarkerXPosition(), Height / 2);
			Rectangle rect = new Rectangle(p.X - markerRadius / 2, p.Y - markerRadius + 2, markerRadius, markerRadius);
			Rectangle moveRect = new Rectangle(p.X + 4, p.Y + markerHeight / 2 - 8, 16, 16);
			// While a test runs, the stop image is shown in green and a move image is drawn to the
			// right of the stroke. Otherwise a play image in the light or dark colour is shown.
			if (testActiv)
			{
				using (Pen pen = new Pen(Color.Green, 3f))
				{
					g.DrawLine(pen, p, p2);
				}
				g.DrawImage(Resource2.stop_button_green, rect);
				g.DrawImage(Resource2.move, moveRect);
			}
			else if (useLightColor)
			{
				using (Pen pen = new Pen(Color.White, 3f))
				{
					g.DrawLine(pen, p, p2);
				}
				g.DrawImage(Resource2.play_button_white, rect);
			}
			else
			{
				using (Pen pen = new Pen(Color.Black, 3f))
				{
					g.DrawLine(pen, p, p2);
				}
				g.DrawImage(Resource2.play_button_black, rect);
			}
		}

		private void PaintSpeakerPart(Graphics g)
		{
			// Builds a bracket under the left segment from two L-shaped paths that turn inward
			// from each end. Both bottoms land at Height/2+40, since the right arm starts 10 px
			// lower and drops 10 px less. Each horizontal arm is (span-32)/2 long, which leaves a
			// gap for the 24 px icon.
			Point point = new Point(margin, Height / 2 + 5);
			Point point2 = new Point(Width / 3 - 1, Height / 2 + 15);
			Point p = point;
			p.Offset(0, buttomSpace);
			Point p2 = p;
			p2.Offset((point2.X - point.X - buttomSpace + 3) / 2, 0);
			Point p3 = point2;
			p3.Offset(0, buttomSpace - 10);
			Point p4 = p3;
			p4.Offset((point2.X - point.X - buttomSpace + 3) / 2 * -1, 0);
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddLine(point, p);
			graphicsPath.AddLine(p, p2);
			GraphicsPath graphicsPath2 = new GraphicsPath();
			graphicsPath2.AddLine(point2, p3);
			graphicsPath2.AddLine(p3, p4);
			Rectangle rect = new Rectangle(p2.X + 3, p2.Y - 12, 24, 24);
			Rectangle textRect = new Rectangle(startX, Height / 2, point2.X - point.X, buttomSpace);
			// Only the active phase gets green strokes and the time text. The return inside each
			// using block still disposes the pen.
			if (speakerActiv)
			{
				using (Pen pen = new Pen(Color.Green, 2f))
				{
					g.DrawPath(pen, graphicsPath);
					g.DrawPath(pen, graphicsPath2);
					g.DrawImage(Resource2.speaker_on_green, rect);
					Shapes.DrawText(g, textRect, GetTimeAsText(), font, HorizontalAlignment.Center, Color.Green, true, true);
					return;
				}
			}
			if (useLightColor)
			{
				using (Pen pen = new Pen(Color.White, 2f))
				{
					g.DrawPath(pen, graphicsPath);
					g.DrawPath(pen, graphicsPath2);
					g.DrawImage(Resource2.speaker_off_white, rect);
					return;
				}
			}
			using (Pen pen = new Pen(Color.Black, 2f))
			{
				g.DrawPath(pen, graphicsPath);
				g.DrawPath(pen, graphicsPath2);
				g.DrawImage(Resource2.speaker_off_black, rect);
			}
		}

		private void PaintTimerPart(Graphics g)
		{
			// Mirrors PaintSpeakerPart for the segment from the tick to the right margin, with the
			// lower arm on the left instead.
			Point point = new Point(Width / 3 + 1, Height / 2 + 15);
			Point point2 = new Point(Width - margin, Height / 2 + 5);
			Point p = point;
			p.Offset(0, buttomSpace - 10);
			Point p2 = p;
			p2.Offset((point2.X - point.X - buttomSpace + 3) / 2, 0);
			Point p3 = point2;
			p3.Offset(0, buttomSpace);
			Point p4 = p3;
			p4.Offset((point2.X - point.X - buttomSpace + 3) / 2 * -1, 0);
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddLine(point, p);
			graphicsPath.AddLine(p, p2);
			GraphicsPath graphicsPath2 = new GraphicsPath();
			graphicsPath2.AddLine(point2, p3);
			graphicsPath2.AddLine(p3, p4);
			Rectangle rect = new Rectangle(p2.X + 3, p2.Y - 12, 24, 24);
			Rectangle textRect = new Rectangle(noReturnX, Height / 2, point2.X - point.X, buttomSpace);
			if (timerActiv)
			{
				using (Pen pen = new Pen(Color.Green, 2f))
				{
					g.DrawPath(pen, graphicsPath);
					g.DrawPath(pen, graphicsPath2);
					g.DrawImage(Resource2.timer_green, rect);
					Shapes.DrawText(g, textRect, GetTimeAsText(), font, HorizontalAlignment.Center, Color.Green, true, true);
					return;
				}
			}
			if (useLightColor)
			{
				using (Pen pen = new Pen(Color.White, 2f))
				{
					g.DrawPath(pen, graphicsPath);
					g.DrawPath(pen, graphicsPath2);
					g.DrawImage(Resource2.timer_white, rect);
					return;
				}
			}
			using (Pen pen = new Pen(Color.Black, 2f))
			{
				g.DrawPath(pen, graphicsPath);
				g.DrawPath(pen, graphicsPath2);
				g.DrawImage(Resource2.timer_black, rect);
			}
		}

		private void Start()
		{
			// Removing the handler before adding it keeps repeated starts from subscribing
			// timer_Tick twice, which would double the counting speed.
			timer.Tick -= timer_Tick;
			timer.Tick += timer_Tick;
			timer.Interval = 1000;
			// Each start resets to the beginning of the speaker phase with a fresh 60-second
			// countdown.
			sec = 60;
			testActiv = true;
			speakerActiv = true;
			timerActiv = false;
			timer.Start();
			Invalidate();
		}

		private void Stop()
		{
			timer.Tick -= timer_Tick;
			timer.Stop();
			testActiv = false;
			timerActiv = false;
			speakerActiv = false;
			sec = 60;
			Invalidate();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			if (speakerActiv)
			{
				// When sec is 1, both phase flags are cleared before decrementing, so the next
				// tick sees sec 0 with only testActiv set. That tick enters the timer phase at sec
				// 1. For that one second no phase text is drawn and the marker sits on the tick.
				if (sec == 1)
				{
					speakerActiv = false;
					timerActiv = false;
				}
				sec--;
			}
			else if (!speakerActiv && !timerActiv && testActiv)
			{
				speakerActiv = false;
				timerActiv = true;
				sec++;
			}
			else
			{
				// Ordinary timer-phase tick: the elapsed count just grows.
				sec++;
			}
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer and font are fields created by this class rather than by the designer
				// container, so they are disposed here.
				timer.Dispose();
				font.Dispose();
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Name = "IAResidualInhibitionTimer";
			base.Size = new System.Drawing.Size(199, 57);
			this.ResumeLayout(false);
		}
	}
}
