/*
 * Paints a rounded green button itself and takes part in the form's default-button handling. A
 * mouse press sets a pressed flag that swaps the two gradient colours; NotifyDefault or focus
 * turns the border white. A click first copies DialogResult to the owning form and then raises
 * Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// A painted push button: rounded, with an image placed by ImageAlign (ImageTransparentColor
	/// keyed out) and text placed by TextAlign. Clicked, it sets its form's DialogResult.
	/// </summary>
	public class Button : ButtonBase, IButtonControl
	{
		bool pressed;
		bool isDefault;
		/// <summary>
		/// Color.Empty means no colour is keyed out of the image when painting.
		/// </summary>
		Color transColor = Color.Empty;

		public Button()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			Size = new Size(Measures.Button.Width, Measures.Button.Height);
			Margin = new Padding(0);
		}

		[Category("Appearance"), DefaultValue(typeof(Color), "Empty")]
		public Color ImageTransparentColor
		{
			get { return transColor; }
			set
			{
				transColor = value;
				Invalidate();
			}
		}

		[Category("Behavior"), DefaultValue(DialogResult.None)]
		public DialogResult DialogResult { get; set; }

		public void NotifyDefault(bool value)
		{
			isDefault = value;
			Invalidate();
		}

		public void PerformClick()
		{
			if (CanSelect && Enabled)
				OnClick(EventArgs.Empty);
		}

		protected override void OnClick(EventArgs e)
		{
			Form form = FindForm();
			// Skipped when the button has no form or DialogResult is None, so a plain button
			// leaves the form's result alone.
			if (form != null && DialogResult != DialogResult.None)
				form.DialogResult = DialogResult;
			base.OnClick(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button shows the pressed look; any other button clears it.
			pressed = e.Button == MouseButtons.Left;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			// For a Text such as "&Save", the S mnemonic clicks the button, still subject to
			// PerformClick's enabled and selectable check.
			if (IsMnemonic(charCode, Text))
			{
				PerformClick();
				return true;
			}
			return base.ProcessMnemonic(charCode);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// An opaque parent colour is repainted behind the rounded corners; a translucent one
			// falls back to SystemColors.Control.
			if (Parent != null)
				g.Clear(Parent.BackColor.A == 255 ? Parent.BackColor : SystemColors.Control);
			// The face is shrunk by the border width on the right and bottom only, leaving room
			// for the outline.
			Rectangle face = new Rectangle(0, 0, Width - Measures.Button.BorderWidth, Height - Measures.Button.BorderWidth);
			Shapes.DrawGradientRectangle(g, face, Measures.RoundedCorners.Type2, pressed ? Colors.GreenDark : Colors.GreenMedium, pressed ? Colors.GreenMedium : Colors.GreenDark, 90);
			if (Enabled)
				Shapes.DrawMediumReflex(g, face, Measures.RoundedCorners.Type2);
			else
				Shapes.DrawDisabledReflex(g, face);
			Shapes.DrawRectangle(g, face, Corners.All, Measures.RoundedCorners.Type2, isDefault || Focused ? Color.White : Colors.WhiteDisabled);

			Rectangle inner = Rectangle.Inflate(face, -Measures.Button.ImagePadding, -Measures.Button.TextPaddingV);
			Shapes.DrawImage(g, inner, Image, ImageAlign, transColor != Color.Empty, transColor);
			Shapes.DrawText(g, Rectangle.Inflate(face, -Measures.Button.TextPaddingH, -Measures.Button.TextPaddingV), Text, Font, TextAlign,
				Enabled ? ForeColor : SystemColors.GrayText, ShowKeyboardCues ? HotkeyPrefix.Show : HotkeyPrefix.Hide);
		}
	}
}
