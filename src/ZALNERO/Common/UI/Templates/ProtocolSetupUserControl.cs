/*
 * Lays out a protocol editor: a protocol combo box with import, export, new and remove buttons, a
 * list of available tests beside a checkable list of selected tests with reorder, settings and
 * print wizard buttons, and OK, Cancel and a disabled Apply below. No event handlers are attached
 * here, and the controls are protected fields that derived classes can reach.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZALNERO.Common.UI.Templates
{
	public class ProtocolSetupUserControl : GradientUserControl
	{
		private System.ComponentModel.IContainer components;
		protected Button buttonApply;
		protected CheckBox checkBoxReadonly;
		protected Button addButton;
		protected GroupBox groupBox3;
		protected Label labelSelectedProtocol;
		protected GroupBox groupBox1;
		protected Button printWizardButton;
		protected Button downButton;
		protected Button upButton;
		protected ListView selectedListView;
		protected System.Windows.Forms.ColumnHeader columnHeader1;
		protected Button removeTestButton;
		protected Button settingsButton;
		protected Button importButton;
		protected GroupBox groupBox2;
		protected ListView testSelectionListView;
		protected System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Public, unlike the other controls, so code outside derived classes can also use it.
		/// </summary>
		public ComboBox selectedProtocolComboBox;
		protected Button exportButton;
		protected Button newButton;
		protected Button removeProtocolButton;
		protected Button buttonOk;
		protected Button buttonCancel;

		public ProtocolSetupUserControl()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The add, up and down button images are loaded from this class's resources using keys
		/// made from the control names. Renaming one of those controls needs a matching resource
		/// key.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager a = new ComponentResourceManager(typeof(ProtocolSetupUserControl));
			this.buttonApply = new Button();
			this.checkBoxReadonly = new CheckBox();
			this.addButton = new Button();
			this.groupBox3 = new GroupBox();
			this.labelSelectedProtocol = new Label();
			this.groupBox1 = new GroupBox();
			this.printWizardButton = new Button();
			this.downButton = new Button();
			this.upButton = new Button();
			this.selectedListView = new ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.removeTestButton = new Button();
			this.settingsButton = new Button();
			this.importButton = new Button();
			this.groupBox2 = new GroupBox();
			this.testSelectionListView = new ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.selectedProtocolComboBox = new ComboBox();
			this.exportButton = new Button();
			this.newButton = new Button();
			this.removeProtocolButton = new Button();
			this.buttonOk = new Button();
			this.buttonCancel = new Button();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			this.buttonApply.Enabled = false;
			this.buttonApply.ImageTransparentColor = Color.Empty;
			this.buttonApply.ImeMode = ImeMode.NoControl;
			this.buttonApply.Location = new Point(690, 552);
			this.buttonApply.Margin = new Padding(2);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new Size(81, 28);
			this.buttonApply.TabIndex = 65;
			this.buttonApply.Text = "A&pply";
			this.checkBoxReadonly.Appearance = Appearance.Normal;
			this.checkBoxReadonly.AutoSize = true;
			this.checkBoxReadonly.ForeColor = Color.White;
			this.checkBoxReadonly.Image = null;
			this.checkBoxReadonly.ImeMode = ImeMode.NoControl;
			this.checkBoxReadonly.Location = new Point(362, 43);
			this.checkBoxReadonly.MinimumSize = new Size(0, 0);
			this.checkBoxReadonly.Name = "checkBoxReadonly";
			this.checkBoxReadonly.Size = new Size(76, 20);
			this.checkBoxReadonly.TabIndex = 54;
			this.checkBoxReadonly.Text = "Readonly";
			this.checkBoxReadonly.UseVisualStyleBackColor = true;
			this.checkBoxReadonly.Visible = false;
			this.addButton.Anchor = ((AnchorStyles.None));
			this.addButton.Image = ((Image)(a.GetObject("addButton.Image")));
			this.addButton.ImageAlign = ContentAlignment.TopCenter;
			this.addButton.ImageTransparentColor = Color.Empty;
			this.addButton.ImeMode = ImeMode.NoControl;
			this.addButton.Location = new Point(362, 287);
			this.addButton.Margin = new Padding(16);
			this.addButton.Name = "addButton";
			this.addButton.Size = new Size(45, 41);
			this.addButton.TabIndex = 53;
			this.addButton.Text = "&Add";
			this.addButton.TextAlign = ContentAlignment.BottomCenter;
			this.groupBox3.CaptionFormat = Wrap.Wrap;
			this.groupBox3.CaptionTextAlign = HorizontalAlignment.Left;
			this.groupBox3.Controls.Add(this.checkBoxReadonly);
			this.groupBox3.Controls.Add(this.addButton);
			this.groupBox3.Controls.Add(this.labelSelectedProtocol);
			this.groupBox3.Controls.Add(this.groupBox1);
			this.groupBox3.Controls.Add(this.importButton);
			this.groupBox3.Controls.Add(this.groupBox2);
			this.groupBox3.Controls.Add(this.selectedProtocolComboBox);
			this.groupBox3.Controls.Add(this.exportButton);
			this.groupBox3.Controls.Add(this.newButton);
			this.groupBox3.Controls.Add(this.removeProtocolButton);
			this.groupBox3.Location = new Point(8, 8);
			this.groupBox3.Margin = new Padding(8);
			this.groupBox3.MinimumSize = new Size(0, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new Padding(15, 30, 15, 15);
			this.groupBox3.Size = new Size(763, 534);
			this.groupBox3.TabIndex = 64;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Protocol";
			this.labelSelectedProtocol.ImeMode = ImeMode.NoControl;
			this.labelSelectedProtocol.Location = new Point(17, 44);
			this.labelSelectedProtocol.Margin = new Padding(2, 0, 2, 0);
			this.labelSelectedProtocol.Name = "labelSelectedProtocol";
			this.labelSelectedProtocol.RequiredIndicatorAlign = ContentAlignment.TopRight;
			this.labelSelectedProtocol.Size = new Size(106, 13);
			this.labelSelectedProtocol.TabIndex = 11;
			this.labelSelectedProtocol.Text = "Selected protocol :";
			this.groupBox1.CaptionFormat = Wrap.Wrap;
			this.groupBox1.CaptionTextAlign = HorizontalAlignment.Left;
			this.groupBox1.Controls.Add(this.printWizardButton);
			this.groupBox1.Controls.Add(this.downButton);
			this.groupBox1.Controls.Add(this.upButton);
			this.groupBox1.Controls.Add(this.selectedListView);
			this.groupBox1.Controls.Add(this.removeTestButton);
			this.groupBox1.Controls.Add(this.settingsButton);
			this.groupBox1.Font = new Font("Tahoma", 11f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.groupBox1.ForeColor = Color.White;
			this.groupBox1.Location = new Point(425, 100);
			this.groupBox1.Margin = new Padding(2);
			this.groupBox1.MinimumSize = new Size(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(40, 25, 15, 40);
			this.groupBox1.Size = new Size(320, 420);
			this.groupBox1.TabIndex = 51;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Selected tests";
			this.printWizardButton.ImageTransparentColor = Color.Empty;
			this.printWizardButton.ImeMode = ImeMode.NoControl;
			this.printWizardButton.Location = new Point(185, 387);
			this.printWizardButton.Name = "printWizardButton";
			this.printWizardButton.Size = new Size(120, 28);
			this.printWizardButton.TabIndex = 29;
			this.printWizardButton.Text = "&Print wizard";
			this.downButton.Image = ((Image)(a.GetObject("downButton.Image")));
			this.downButton.ImageTransparentColor = Color.Empty;
			this.downButton.ImeMode = ImeMode.NoControl;
			this.downButton.Location = new Point(7, 81);
			this.downButton.Name = "downButton";
			this.downButton.Size = new Size(26, 33);
			this.downButton.TabIndex = 28;
			this.downButton.Text = "";
			this.upButton.Image = ((Image)(a.GetObject("upButton.Image")));
			this.upButton.ImageTransparentColor = Color.Empty;
			this.upButton.ImeMode = ImeMode.NoControl;
			this.upButton.Location = new Point(7, 48);
			this.upButton.Name = "upButton";
			this.upButton.Size = new Size(26, 33);
			this.upButton.TabIndex = 27;
			this.upButton.Text = "";
			this.selectedListView.Alignment = ListViewAlignment.Left;
			this.selectedListView.AllowDrop = true;
			this.selectedListView.AutoArrange = false;
			this.selectedListView.CheckBoxes = true;
			this.selectedListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.columnHeader1
			});
			this.selectedListView.DoubleClickDoesCheck = false;
			this.selectedListView.Font = new Font("Tahoma", 11f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.selectedListView.FullRowSelect = true;
			this.selectedListView.HideSelection = false;
			this.selectedListView.Location = new Point(37, 48);
			this.selectedListView.Margin = new Padding(0);
			this.selectedListView.MultiSelect = false;
			this.selectedListView.Name = "selectedListView";
			this.selectedListView.ShowGroups = false;
			this.selectedListView.ShowItemToolTips = true;
			this.selectedListView.Size = new Size(268, 298);
			this.selectedListView.TabIndex = 5;
			this.selectedListView.TileSize = new Size(250, 22);
			this.selectedListView.UseCompatibleStateImageBehavior = false;
			this.columnHeader1.Name = "columnHeader1";
			this.columnHeader1.Text = "ColumnHeader";
			this.columnHeader1.Width = 245;
			this.removeTestButton.ImageTransparentColor = Color.Empty;
			this.removeTestButton.ImeMode = ImeMode.NoControl;
			this.removeTestButton.Location = new Point(37, 357);
			this.removeTestButton.Margin = new Padding(2);
			this.removeTestButton.Name = "removeTestButton";
			this.removeTestButton.RightToLeft = RightToLeft.No;
			this.removeTestButton.Size = new Size(118, 28);
			this.removeTestButton.TabIndex = 2;
			this.removeTestButton.Text = "&Remove test";
			this.settingsButton.ImageTransparentColor = Color.Empty;
			this.settingsButton.ImeMode = ImeMode.NoControl;
			this.settingsButton.Location = new Point(185, 357);
			this.settingsButton.Margin = new Padding(2);
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.Size = new Size(120, 28);
			this.settingsButton.TabIndex = 1;
			this.settingsButton.Text = "Settings";
			this.importButton.ImageTransparentColor = Color.Empty;
			this.importButton.ImeMode = ImeMode.NoControl;
			this.importButton.Location = new Point(579, 36);
			this.importButton.Margin = new Padding(2);
			this.importButton.Name = "importButton";
			this.importButton.Size = new Size(81, 28);
			this.importButton.TabIndex = 14;
			this.importButton.Text = "&Import";
			this.groupBox2.CaptionFormat = Wrap.Wrap;
			this.groupBox2.CaptionTextAlign = HorizontalAlignment.Left;
			this.groupBox2.Controls.Add(this.testSelectionListView);
			this.groupBox2.Font = new Font("Tahoma", 11f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.groupBox2.ForeColor = Color.White;
			this.groupBox2.Location = new Point(15, 100);
			this.groupBox2.Margin = new Padding(0);
			this.groupBox2.MinimumSize = new Size(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new Padding(15, 25, 15, 40);
			this.groupBox2.Size = new Size(320, 420);
			this.groupBox2.TabIndex = 50;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Available tests";
			this.testSelectionListView.Alignment = ListViewAlignment.Left;
			this.testSelectionListView.AllowDrop = true;
			this.testSelectionListView.AutoArrange = false;
			this.testSelectionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.columnHeader2
			});
			this.testSelectionListView.Cursor = Cursors.Default;
			this.testSelectionListView.Font = new Font("Tahoma", 11f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.testSelectionListView.FullRowSelect = true;
			this.testSelectionListView.HideSelection = false;
			this.testSelectionListView.LabelWrap = false;
			this.testSelectionListView.Location = new Point(15, 48);
			this.testSelectionListView.Margin = new Padding(0);
			this.testSelectionListView.MultiSelect = false;
			this.testSelectionListView.Name = "testSelectionListView";
			this.testSelectionListView.RightToLeft = RightToLeft.No;
			this.testSelectionListView.Scrollable = false;
			this.testSelectionListView.ShowGroups = false;
			this.testSelectionListView.ShowItemToolTips = true;
			this.testSelectionListView.Size = new Size(290, 353);
			this.testSelectionListView.TabIndex = 3;
			this.testSelectionListView.TileSize = new Size(250, 22);
			this.testSelectionListView.UseCompatibleStateImageBehavior = false;
			this.columnHeader2.Name = "columnHeader2";
			this.columnHeader2.Width = 310;
			this.selectedProtocolComboBox.AllowDrop = true;
			this.selectedProtocolComboBox.BackColor = SystemColors.Control;
			this.selectedProtocolComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.selectedProtocolComboBox.DropDownStyle = ComboBoxStyle.DropDown;
			this.selectedProtocolComboBox.Font = new Font("Tahoma", 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.selectedProtocolComboBox.IntegralHeight = false;
			this.selectedProtocolComboBox.ItemHeight = 16;
			this.selectedProtocolComboBox.Location = new Point(127, 41);
			this.selectedProtocolComboBox.Margin = new Padding(2);
			this.selectedProtocolComboBox.Name = "selectedProtocolComboBox";
			this.selectedProtocolComboBox.Size = new Size(210, 22);
			this.selectedProtocolComboBox.TabIndex = 1;
			this.exportButton.ImageTransparentColor = Color.Empty;
			this.exportButton.ImeMode = ImeMode.NoControl;
			this.exportButton.Location = new Point(664, 36);
			this.exportButton.Margin = new Padding(2);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new Size(81, 28);
			this.exportButton.TabIndex = 13;
			this.exportButton.Text = "&Export";
			this.newButton.ImageTransparentColor = Color.Empty;
			this.newButton.ImeMode = ImeMode.NoControl;
			this.newButton.Location = new Point(579, 68);
			this.newButton.Margin = new Padding(2);
			this.newButton.Name = "newButton";
			this.newButton.Size = new Size(81, 28);
			this.newButton.TabIndex = 5;
			this.newButton.Text = "&New";
			this.removeProtocolButton.ImageTransparentColor = Color.Empty;
			this.removeProtocolButton.ImeMode = ImeMode.NoControl;
			this.removeProtocolButton.Location = new Point(664, 68);
			this.removeProtocolButton.Margin = new Padding(2);
			this.removeProtocolButton.Name = "removeProtocolButton";
			this.removeProtocolButton.Size = new Size(81, 28);
			this.removeProtocolButton.TabIndex = 6;
			this.removeProtocolButton.Text = "Re&move";
			this.buttonOk.ImageTransparentColor = Color.Empty;
			this.buttonOk.ImeMode = ImeMode.NoControl;
			this.buttonOk.Location = new Point(520, 552);
			this.buttonOk.Margin = new Padding(2);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new Size(81, 28);
			this.buttonOk.TabIndex = 62;
			this.buttonOk.Text = "&OK";
			this.buttonCancel.ImageTransparentColor = Color.Empty;
			this.buttonCancel.ImeMode = ImeMode.NoControl;
			this.buttonCancel.Location = new Point(605, 552);
			this.buttonCancel.Margin = new Padding(2);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(81, 28);
			this.buttonCancel.TabIndex = 63;
			this.buttonCancel.Text = "&Cancel";
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.Name = "ProtocolSetupUserControl";
			this.Size = new Size(782, 591);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
