/*
 * A topmost dialog with no control box that shows an error description box and two buttons: Send
 * returns OK and Don't Send returns Cancel. Callers read the typed text through Description.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	public class ErrorDialog : ZALNERO.Common.UI.GradientForm
	{
		private System.ComponentModel.IContainer components = null;
		private GroupBox groupBoxError;
		private TextBox textBoxErrorDescription;
		private Button buttonDontSend;
		private Button buttonSend;

		public ErrorDialog()
		{
			InitializeComponent();
		}

		#region Properties
		
		/// <summary>
		/// Reads the text box at the moment of the call, so it holds whatever the user typed before
		/// closing.
		/// </summary>
		public string Description
		{
			get
			{
				return textBoxErrorDescription.Text;
			}
		}
		
		#endregion

		/// <summary>
		/// The button's DialogResult is OK, so the form reports OK when closed this way.
		/// </summary>
		private void buttonSend_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
			this.groupBoxError = new GroupBox();
			this.textBoxErrorDescription = new TextBox();
			this.buttonDontSend = new Button();
			this.buttonSend = new Button();
			this.groupBoxError.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxError
			// 
			this.groupBoxError.CaptionFormat = Wrap.Wrap;
			this.groupBoxError.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.groupBoxError.Controls.Add(this.textBoxErrorDescription);
			resources.ApplyResources(this.groupBoxError, "groupBoxError");
			this.groupBoxError.MinimumSize = new System.Drawing.Size(0, 0);
			this.groupBoxError.Name = "groupBoxError";
			this.groupBoxError.TabStop = false;
			// 
			// textBoxErrorDescription
			// 
			this.textBoxErrorDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.textBoxErrorDescription.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			resources.ApplyResources(this.textBoxErrorDescription, "textBoxErrorDescription");
			this.textBoxErrorDescription.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.textBoxErrorDescription.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBoxErrorDescription.Name = "textBoxErrorDescription";
			this.textBoxErrorDescription.TextBackColor = System.Drawing.SystemColors.Window;
			// 
			// buttonDontSend
			// 
			this.buttonDontSend.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonDontSend.ImageTransparentColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.buttonDontSend, "buttonDontSend");
			this.buttonDontSend.Name = "buttonDontSend";
			// 
			// buttonSend
			// 
			this.buttonSend.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSend.ImageTransparentColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.buttonSend, "buttonSend");
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// ErrorDialog
			// 
			this.AcceptButton = this.buttonSend;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonDontSend;
			this.ControlBox = false;
			this.Controls.Add(this.buttonSend);
			this.Controls.Add(this.buttonDontSend);
			this.Controls.Add(this.groupBoxError);
			this.Name = "ErrorDialog";
			this.ShowIcon = false;
			this.TopMost = true;
			this.groupBoxError.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
