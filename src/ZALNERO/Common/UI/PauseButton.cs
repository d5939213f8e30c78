/*
 * A custom-drawn button with a rounded gradient face, a reflex strip and centred text, defaulting
 * to the spaced text "P A U S E". Mouse flags set in the mouse overrides choose the face colours
 * and trigger repaints. All drawing rectangles share one area, the client rectangle shrunk by 3
 * pixels and recomputed on every Resize. Clicks come from the mouse inside that area, from Enter,
 * Space or the mnemonic, or from PerformClick. A set DialogResult is copied to the form before
 * Click is raised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using ZALNERO.Common.UI.Logic;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Summary description for PauseButton.
	/// </summary>
	[ToolboxBitmap(typeof(ZALNERO.Common.UI.ResFinder), "ZALNERO.Common.UI.Resources.StartButton.bmp")]
	[DefaultProperty("Text")]
	[DefaultEvent("Click")]
	public class PauseButton : ButtonBase, IButtonControl
	{
		#region private variables

		/// <summary>
		/// True while the left button is held after a press inside the area; the face is drawn dark
		/// orange until release.
		/// </summary>
		bool pressed = false;
		/// <summary>
		/// True while the pointer is inside the area; the face is drawn orange, with pressed taking
		/// priority.
		/// </summary>
		bool paintHighlight = false;
		// Set for a click from the keyboard or PerformClick, which counts wherever the pointer is.
		bool keyboardClick = false;
		private bool reflex = true;
		private HotkeyPrefix	hotkeyPrefix = HotkeyPrefix.Show;
		// Custom created properties
		
		private const string buttonFont = "Tahoma, 12pt, style=Bold";

		private Rectangle clickRectangle;
		private Rectangle innerRectangle;
		private Rectangle textRectangle;
		private Rectangle buttonRectangle;

		/// <summary>
		/// Negative, so CalcRectangles shrinks every side; e.g. a 192 by 85 client area gives a 186
		/// by 79 rectangle at (3,3).
		/// </summary>
		private const int inflate = -3;
		private bool isDefault;
		#endregion

		#region public properties

		[Browsable(true)]
		[DefaultValue("Transparent")]
		[Description("Background color")]
		[Category("Appearance")]
		public override Color BackColor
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

		[Browsable(true)]
		[DefaultValue(true)]
		[Description("Enable od disable the button")]
		[Category("Behavior")]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(typeof(Font), buttonFont)]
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
				base.Font = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(36)]
		[Description("Control Height")]
		[Category("Layout")]
		public new int Height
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

		[Browsable(true)]
		[DefaultValue(typeof(HotkeyPrefix), "Show")]
		[Description("Set the style of the HotkeyPrefix")]
		[Category("Appearance")]
		public HotkeyPrefix Hotkey
		{
			get{return hotkeyPrefix;}
			set
			{
				hotkeyPrefix = value; this.Invalidate();
			}
		}

		[Browsable(true)]
		[DefaultValue(typeof(Padding), "10,10,0,0")]
		[Description("Gets or sets the space between controls.")]
		[Category("Layout")]
		public new Padding Margin
		{
			get
			{
				return base.Margin;
			}
			set
			{
				base.Margin = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(true)]
		[Description("Draw the reflex on the bottom of the control")]
		[Category("Appearance")]
		public bool Reflex
		{
			get{return reflex;}
			set
			{
				reflex = value; this.Invalidate();
			}
		}

		[Browsable(true)]
		[DefaultValue(typeof(Size), "192,36")]
		[Description("Control Size")]
		[Category("Layout")]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}

		[Browsable(true)]
		[DefaultValue("P A U S E")]
		[Description("Text for the control")]
		[Category("Appearance")]
		public new string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(192)]
		[Description("Control Width")]
		[Category("Layout")]
		public new int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}
		#endregion

		#region private methods

		private void Button_Resize(object sender, EventArgs e)
		{
			CalcRectangles();
		}

		private void CalcRectangles()
		{
			innerRectangle = this.ClientRectangle;
			innerRectangle.Inflate(inflate,inflate);

			// Text, face, outline and click area all share the shrunken rectangle, so changing the
			// inflate constant moves them together.
			textRectangle = buttonRectangle = clickRectangle = innerRectangle;
		}

		private void DrawText(Graphics g)
		{
			if(Enabled)
			{
				Shapes.DrawText(g, textRectangle, Text,
					Font, ContentAlignment.MiddleCenter,
					ForeColor, hotkeyPrefix);
			}
			else
			{
				// A disabled button draws its text in the system grey text colour instead of
				// ForeColor.
				Shapes.DrawText(g, textRectangle, Text,
					Font, ContentAlignment.MiddleCenter,
					SystemColors.GrayText, hotkeyPrefix);
			}
		}
		
		private void PaintBackground(Graphics g)
		{
			GraphicsPath path = Shapes.GetRectanglePath(buttonRectangle, Corners.All, 5);

			LinearGradientBrush brush;

			// Colours are chosen in priority order: pressed, then highlighted, then the green rest
			// colour; a disabled button always gets the rest colour.
			if(pressed && Enabled)
			{
				// Angle -90 runs the gradient upward, so the colour starts at the bottom and fades
				// to white at the top.
				brush = new LinearGradientBrush(
					buttonRectangle,
					Color.DarkOrange, Color.White, -90f);
			}
			else if (paintHighlight && Enabled)
			{
				brush = new LinearGradientBrush(
					buttonRectangle,
					Color.Orange, Color.White, -90f);
			} else {
				brush = new LinearGradientBrush(
					buttonRectangle,
					Colors.GreenMedium,
					Color.White, -90f);
			}
			// Draw the background
			g.FillPath(brush, path);
			// Dispose the Brush
			brush.Dispose();
			path.Dispose();

			// Draw the outline
			path = Shapes.GetRectanglePath(buttonRectangle, Corners.All, 5);
			// A new path is built because the fill path was disposed; the 2.5-pixel white outline
			// is drawn over the fill.
			Pen buttonPen = new Pen(Color.White, 2.5f);
			g.DrawPath(buttonPen, path);
			buttonPen.Dispose();
			path.Dispose();

		}

		private void PaintReflex(Graphics g)
		{
			if(Enabled)
			{
				Shapes.DrawMediumReflex(g, buttonRectangle, 5);
			}
			else
			{
				Shapes.DrawDisabledReflex(g, buttonRectangle);
			}
		}
		#endregion

		#region contructor/destructor

		/// <summary>
		/// Creates the new PauseButton
		/// </summary>
		public PauseButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Component initializer
		/// </summary>
		private void InitializeComponent()
		{
			// Set name
			this.Name = "StartButton";
			Text = "P A U S E";
			// Set style
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
            this.SetStyle(ControlStyles.ContainerControl, false);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Width = 40;
            Height = 36;
			this.Resize += new EventHandler(Button_Resize);
			BackColor = Color.Transparent;
			Size = new Size(192, 85);
			Margin = new Padding(10,10,0,0);
			Font = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Point);
			CalcRectangles();
		}
		#endregion

		#region IButtonControl Members

		[Browsable(true)]
		[DefaultValue(DialogResult.None)]
		[Description("The returned dialogresult")]
		[Category("Behavior")]
		public DialogResult DialogResult{get;set;}

		/// <summary>
		/// Clicks only when the button is selectable and enabled; the flag lets OnClick skip the
		/// pointer-position check.
		/// </summary>
		public void PerformClick()
		{
			if(this.CanSelect && Enabled)
			{
				keyboardClick = true;
				this.OnClick(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called by the form when the button becomes or stops being its default button; the flag
		/// is stored and a repaint is requested.
		/// </summary>
		public void NotifyDefault(bool value)
		{
			isDefault = value;
			this.Invalidate();
		}

		#endregion
		#region Overrided event FUnctions

		protected override void OnKeyDown(KeyEventArgs ke)
		{
			// KeyData includes modifiers, so only a bare Enter or Space activates the button.
			// Shift+Space does not. Space clicks once, on key up, through the base button.
			if (ke.KeyData == Keys.Return)
			{
				// Enter clicks immediately through PerformClick, with its enabled and selectable
				// checks.
				PerformClick();
			}
			else if (ke.KeyData == Keys.Space)
			{
				keyboardClick = true;
			}
			base.OnKeyDown (ke);
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			// A matching mnemonic letter from Text clicks the button and reports the key as
			// handled; e.g. Text "&Pause" answers to P.
			if (Control.IsMnemonic(charCode, this.Text))
			{
				PerformClick();
				return true;
			}
			return base.ProcessMnemonic (charCode);
		}
		#endregion
		#region "override events"

		protected override void OnClick(EventArgs e)
		{
			// A mouse click counts only inside the area
			if(!keyboardClick && !Mouse.IsMouseInArea(this, clickRectangle, MousePosition))
			{
				return;
			}
			// Reset before raising Click, so the next click must pass the area check unless a key
			// sets the flag again.
			keyboardClick = false;

			// A DialogResult other than None is copied to the containing form, which closes a
			// modal dialog; this step is skipped when the button has no parent.
			if(this.Parent != null && DialogResult != DialogResult.None)
			{
				this.FindForm().DialogResult = DialogResult;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Set smoothing mode
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// Paint the transparent background
			OnPaintBackground(e);

			// Draw the background
			PaintBackground(e.Graphics);

			// Draw the reflex
			PaintReflex(e.Graphics);

			// Draw the tekst
			DrawText(e.Graphics);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Release always clears pressed, even outside the area, so the face returns to its
			// rest or highlight colour.
			pressed = false;
			this.Invalidate();
			base.OnMouseUp (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Check if the mouse is in the area
			if(!Mouse.IsMouseInArea(this, clickRectangle, MousePosition))
			{
				// Presses outside the shrunken area skip base handling as well, so no MouseDown
				// event is raised for them.
				return;
			}

			// Only the left button marks the face as pressed; other buttons still repaint and
			// reach the base handler.
			if(e.Button == MouseButtons.Left)
			{
				pressed = true;
			}
			this.Invalidate();

			base.OnMouseDown (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool tmpValue = paintHighlight;

			// Check if the mouse is in the area
			if(Mouse.IsMouseInArea(this, clickRectangle, MousePosition))
			{
				paintHighlight = true;
			}
			else
			{
				paintHighlight = false;
			}
			// Repaints only when the highlight flips, not on every move.
			if(tmpValue!=paintHighlight)
			{
				this.Invalidate();
			}
			base.OnMouseMove (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving the control clears the highlight, even if the last move event was inside the
			// area.
			paintHighlight = false;
			this.Invalidate();
			base.OnMouseLeave (e);
		}
		#endregion
	}
}
