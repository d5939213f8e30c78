/*
 * Shows a modal-style message box as a control laid over a whole GradientForm instead of as a
 * separate window. ShowMessageBox builds the overlay, docks it to fill the form and spins a
 * DoEvents loop until a button handler sets the static Done flag. It then removes and disposes the
 * overlay and returns the static NewDialogresult. The constructor makes visible only the buttons
 * that match the requested MessageBoxButtons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	public class MessageBoxFullScreen : GradientUserControl
	{
		private IContainer components;

		private Panel panelMain;

		private System.Windows.Forms.TextBox textBoxMain;

		private Label labelCaption;

		private FlowPanel flowPanel1;

		private Button buttonCancel;

		private Button buttonNo;

		private Button buttonYes;

		private Button buttonAbort;

		private Button buttonRetry;

		private Button buttonIgnore;

		private Button buttonOk;

		/// <summary>
		/// Static, so the flag and the result below are shared by every instance. The constructor
		/// clears Done, which is what lets each call's wait loop run again.
		/// </summary>
		public static bool Done;

		public static DialogResult NewDialogresult;

		private MessageBoxFullScreen()
		{
			InitializeComponent();
		}

		private MessageBoxFullScreen(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			InitializeComponent();
			Done = false;
			labelCaption.Text = caption;
			textBoxMain.Text = text;
			checkForScrollbars();
			switch (buttons)
			{
				case MessageBoxButtons.OK:
					buttonOk.Visible = true;
					break;
				case MessageBoxButtons.OKCancel:
					buttonOk.Visible = buttonCancel.Visible = true;
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					buttonAbort.Visible = buttonRetry.Visible = buttonIgnore.Visible = true;
					break;
				case MessageBoxButtons.YesNoCancel:
					buttonYes.Visible = buttonNo.Visible = buttonCancel.Visible = true;
					break;
				case MessageBoxButtons.YesNo:
					buttonYes.Visible = buttonNo.Visible = true;
					break;
				case MessageBoxButtons.RetryCancel:
					buttonRetry.Visible = buttonCancel.Visible = true;
					break;
			}
		}

		private void buttonAbort_Click(object sender, EventArgs e)
		{
			NewDialogresult = DialogResult.Abort;
			Done = true;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			NewDialogresult = DialogResult.Cancel;
			Done = true;
		}

		private void buttonIgnore_Click(object sender, EventArgs e)
		{
			NewDialogresult = DialogResult.Ignore;
			Done = true;
		}

		private void buttonNo_Click(object sender, EventArgs e)
		{
			NewDialogresult = DialogResult.No;
			Done = true;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			NewDialogresult = DialogResult.OK;
			Done = true;
		}

		private void buttonRetry_Click(object sender, EventArgs e)
		{
			NewDialogresult = DialogResult.Retry;
			Done = true;
		}

		private void buttonYes_Click(object sender, EventArgs e)
		{
			NewDialogresult = DialogResult.Yes;
			Done = true;
		}

		/// <summary>
		/// Measures the text wrapped to the box width and shows a vertical scrollbar only when the
		/// wrapped height reaches the box height.
		/// </summary>
		private void checkForScrollbars()
		{
			using (Graphics graphics = textBoxMain.CreateGraphics())
			{
				SizeF sizeF = graphics.MeasureString(textBoxMain.Text, textBoxMain.Font, textBoxMain.Bounds.Width);
				textBoxMain.ScrollBars = Math.Ceiling(sizeF.Height) >= textBoxMain.Bounds.Height ? ScrollBars.Vertical : ScrollBars.None;
			}
		}

		/// <summary>
		/// Keeps the fixed-size panel centred whenever the full-form overlay changes size.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			panelMain.Location = new System.Drawing.Point(Width / 2 - panelMain.Width / 2, Height / 2 - panelMain.Height / 2);
			base.OnResize(e);
		}

		public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, GradientForm form)
		{
			MessageBoxFullScreen messageBoxFullScreen = new MessageBoxFullScreen(text, caption, buttons, icon);
			messageBoxFullScreen.Dock = DockStyle.Fill;
			form.Controls.Add(messageBoxFullScreen);
			messageBoxFullScreen.BringToFront();
			// Pumps the message queue so the buttons can be clicked, refocuses the overlay and
			// sleeps 100 ms per pass. The wait therefore ends within about one pass after a click.
			while (!Done)
			{
				Application.DoEvents();
				messageBoxFullScreen.Focus();
				Thread.Sleep(100);
			}
			form.Controls.Remove(messageBoxFullScreen);
			messageBoxFullScreen.Dispose();
			return NewDialogresult;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every button starts hidden, and the constructor shows the needed ones. Because the flow
		/// panel lays out right to left, the first-added Cancel sits rightmost.
		/// </summary>
		private void InitializeComponent()
		{
			panelMain = new Panel();
			textBoxMain = new System.Windows.Forms.TextBox();
			labelCaption = new Label();
			flowPanel1 = new FlowPanel();
			buttonCancel = new Button();
			buttonNo = new Button();
			buttonYes = new Button();
			buttonOk = new Button();
			buttonAbort = new Button();
			buttonIgnore = new Button();
			buttonRetry = new Button();
			panelMain.SuspendLayout();
			flowPanel1.SuspendLayout();
			SuspendLayout();
			panelMain.BackColor = System.Drawing.Color.FromArgb(0, 98, 109);
			panelMain.Controls.Add(textBoxMain);
			panelMain.Controls.Add(labelCaption);
			panelMain.Controls.Add(flowPanel1);
			panelMain.CornerRadius = 10;
			panelMain.ForeColor = System.Drawing.Color.White;
			panelMain.Location = new System.Drawing.Point(88, 64);
			panelMain.Name = "panelMain";
			panelMain.RoundCorners = Corners.All;
			panelMain.Size = new System.Drawing.Size(474, 318);
			panelMain.TabIndex = 0;
			textBoxMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			textBoxMain.BackColor = System.Drawing.Color.FromArgb(0, 98, 109);
			textBoxMain.BorderStyle = BorderStyle.None;
			textBoxMain.ForeColor = System.Drawing.Color.White;
			textBoxMain.Location = new System.Drawing.Point(16, 37);
			textBoxMain.Multiline = true;
			textBoxMain.Name = "textBoxMain";
			textBoxMain.ScrollBars = ScrollBars.Vertical;
			textBoxMain.Size = new System.Drawing.Size(439, 232);
			textBoxMain.TabIndex = 2;
			labelCaption.AutoSize = true;
			labelCaption.Font = new System.Drawing.Font("Tahoma", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			labelCaption.Location = new System.Drawing.Point(17, 11);
			labelCaption.Name = "labelCaption";
			labelCaption.RequiredIndicatorAlign = ContentAlignment.TopRight;
			labelCaption.Size = new System.Drawing.Size(78, 23);
			labelCaption.TabIndex = 1;
			labelCaption.Text = "Caption";
			flowPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			flowPanel1.Controls.Add(buttonCancel);
			flowPanel1.Controls.Add(buttonNo);
			flowPanel1.Controls.Add(buttonYes);
			flowPanel1.Controls.Add(buttonOk);
			flowPanel1.Controls.Add(buttonAbort);
			flowPanel1.Controls.Add(buttonIgnore);
			flowPanel1.Controls.Add(buttonRetry);
			flowPanel1.FlowDirection = FlowDirection.RightToLeft;
			flowPanel1.Location = new System.Drawing.Point(0, 275);
			flowPanel1.Name = "flowPanel1";
			flowPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
			flowPanel1.Size = new System.Drawing.Size(474, 27);
			flowPanel1.TabIndex = 0;
			buttonCancel.ImageTransparentColor = System.Drawing.Color.Empty;
			buttonCancel.Location = new System.Drawing.Point(395, 0);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(64, 28);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = "Cancel";
			buttonCancel.Visible = false;
			buttonCancel.Click += buttonCancel_Click;
			buttonNo.ImageTransparentColor = System.Drawing.Color.Empty;
			buttonNo.Location = new System.Drawing.Point(331, 0);
			buttonNo.Name = "buttonNo";
			buttonNo.Size = new System.Drawing.Size(64, 28);
			buttonNo.TabIndex = 2;
			buttonNo.Text = "No";
			buttonNo.Visible = false;
			buttonNo.Click += buttonNo_Click;
			buttonYes.ImageTransparentColor = System.Drawing.Color.Empty;
			buttonYes.Location = new System.Drawing.Point(267, 0);
			buttonYes.Name = "buttonYes";
			buttonYes.Size = new System.Drawing.Size(64, 28);
			buttonYes.TabIndex = 1;
			buttonYes.Text = "Yes";
			buttonYes.Visible = false;
			buttonYes.Click += buttonYes_Click;
			buttonOk.ImageTransparentColor = System.Drawing.Color.Empty;
			buttonOk.Location = new System.Drawing.Point(203, 0);
			buttonOk.Name = "buttonOk";
			buttonOk.Size = new System.Drawing.Size(64, 28);
			buttonOk.TabIndex = 4;
			buttonOk.Text = "Ok";
			buttonOk.Visible = false;
			buttonOk.Click += buttonOk_Click;
			buttonAbort.ImageTransparentColor = System.Drawing.Color.Empty;
			buttonAbort.Location = new System.Drawing.Point(139, 0);
			buttonAbort.Name = "buttonAbort";
			buttonAbort.Size = new System.Drawing.Size(64, 28);
			buttonAbort.TabIndex = 2;
			buttonAbort.Text = "Abort";
			buttonAbort.Visible = false;
			buttonAbort.Click += buttonAbort_Click;
			buttonIgnore.ImageTransparentColor = System.Drawing.Color.Empty;
			buttonIgnore.Location = new System.Drawing.Point(75, 0);
			buttonIgnore.Name = "buttonIgnore";
			buttonIgnore.Size = new System.Drawing.Size(64, 28);
			buttonIgnore.TabIndex = 4;
			buttonIgnore.Text = "Ignore";
			buttonIgnore.Visible = false;
			buttonIgnore.Click += buttonIgnore_Click;
			buttonRetry.ImageTransparentColor = System.Drawing.Color.Empty;
			buttonRetry.Location = new System.Drawing.Point(11, 0);
			buttonRetry.Name = "buttonRetry";
			buttonRetry.Size = new System.Drawing.Size(64, 28);
			buttonRetry.TabIndex = 3;
			buttonRetry.Text = "Retry";
			buttonRetry.Visible = false;
			buttonRetry.Click += buttonRetry_Click;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.BackColor = System.Drawing.SystemColors.Window;
			base.Controls.Add(panelMain);
			base.Name = "MessageBoxFullScreen";
			base.Size = new System.Drawing.Size(714, 494);
			panelMain.ResumeLayout(false);
			panelMain.PerformLayout();
			flowPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
