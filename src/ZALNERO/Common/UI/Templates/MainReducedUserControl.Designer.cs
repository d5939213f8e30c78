using ZALNERO.Common.UI.Properties;

namespace ZALNERO.Common.UI.Templates
{
    public class MainReducedUserControl : GradientUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected ContentFrame contentFrame1;
        protected MenuPanel menuPanel1;
        protected RoundButton roundButton1;
        protected RoundButton roundButton2;
        protected RoundButton roundButton3;
        protected RoundButton roundButton4;
        protected MenuGroupBox menuGroupBox2;
        protected System.Windows.Forms.ComboBox comboBoxProtocols;
        protected MenuGroupBox menuGroupBox3;
        protected System.Windows.Forms.ComboBox comboBoxSessions;
        protected IconButton iconButtonSetup;
        protected IconButton iconButtonCurrentSession;
        protected System.Windows.Forms.Panel labelInstrumentImage;
        protected ProgressIndicator progressIndicatorTest;
        protected IconButton iconButtonExit;
        protected IconButton iconButtonSave;
        protected IconButton iconButtonPrint;

        /// <summary> 
		/// Constructor.
        /// </summary>
        public MainReducedUserControl()
        {
            this.InitializeComponent();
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentFrame1 = new ZALNERO.Common.UI.ContentFrame();
            this.menuPanel1 = new ZALNERO.Common.UI.MenuPanel();
            this.iconButtonExit = new ZALNERO.Common.UI.IconButton();
            this.iconButtonSave = new ZALNERO.Common.UI.IconButton();
            this.iconButtonPrint = new ZALNERO.Common.UI.IconButton();
            this.roundButton1 = new ZALNERO.Common.UI.RoundButton();
            this.roundButton2 = new ZALNERO.Common.UI.RoundButton();
            this.roundButton3 = new ZALNERO.Common.UI.RoundButton();
            this.roundButton4 = new ZALNERO.Common.UI.RoundButton();
            this.menuGroupBox2 = new ZALNERO.Common.UI.MenuGroupBox();
            this.iconButtonSetup = new ZALNERO.Common.UI.IconButton();
            this.comboBoxProtocols = new System.Windows.Forms.ComboBox();
            this.menuGroupBox3 = new ZALNERO.Common.UI.MenuGroupBox();
            this.iconButtonCurrentSession = new ZALNERO.Common.UI.IconButton();
            this.comboBoxSessions = new System.Windows.Forms.ComboBox();
            this.labelInstrumentImage = new System.Windows.Forms.Panel();
            this.progressIndicatorTest = new ZALNERO.Common.UI.ProgressIndicator();
            this.menuPanel1.SuspendLayout();
            this.menuGroupBox2.SuspendLayout();
            this.menuGroupBox3.SuspendLayout();
            this.labelInstrumentImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentFrame1
            // 
            this.contentFrame1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.contentFrame1.BackColor = System.Drawing.Color.Empty;
            this.contentFrame1.Location = new System.Drawing.Point(212, 0);
            this.contentFrame1.Name = "contentFrame1";
            this.contentFrame1.Size = new System.Drawing.Size(735, 740);
            this.contentFrame1.TabIndex = 0;
            // 
            // menuPanel1
            // 
            this.menuPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.menuPanel1.Controls.Add(this.iconButtonExit);
            this.menuPanel1.Controls.Add(this.iconButtonSave);
            this.menuPanel1.Controls.Add(this.iconButtonPrint);
            this.menuPanel1.Location = new System.Drawing.Point(10, 0);
            this.menuPanel1.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.menuPanel1.Name = "menuPanel1";
            this.menuPanel1.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.menuPanel1.RoundCorners = ZALNERO.Common.UI.Corners.BottomRight | ZALNERO.Common.UI.Corners.BottomLeft;
            this.menuPanel1.Size = new System.Drawing.Size(192, 40);
            this.menuPanel1.TabIndex = 2;
            this.menuPanel1.Text = "MenuPanel";
            // 
            // iconButtonExit
            // 
            this.iconButtonExit.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonExit.Image = global::ZALNERO.Common.UI.Properties.Resources.Exit_24x24;
            this.iconButtonExit.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonExit.Location = new System.Drawing.Point(159, 12);
            this.iconButtonExit.Name = "iconButtonExit";
            this.iconButtonExit.Size = new System.Drawing.Size(24, 24);
            this.iconButtonExit.TabIndex = 5;
            this.iconButtonExit.Text = "";
            // 
            // iconButtonSave
            // 
            this.iconButtonSave.Enabled = false;
            this.iconButtonSave.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonSave.Image = global::ZALNERO.Common.UI.Properties.Resources.Save_24x24;
            this.iconButtonSave.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonSave.Location = new System.Drawing.Point(129, 12);
            this.iconButtonSave.Name = "iconButtonSave";
            this.iconButtonSave.Size = new System.Drawing.Size(24, 24);
            this.iconButtonSave.TabIndex = 6;
            this.iconButtonSave.Text = "";
            // 
            // iconButtonPrint
            // 
            this.iconButtonPrint.Enabled = false;
            this.iconButtonPrint.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonPrint.Image = global::ZALNERO.Common.UI.Properties.Resources.Print_24x24;
            this.iconButtonPrint.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonPrint.Location = new System.Drawing.Point(98, 12);
            this.iconButtonPrint.Name = "iconButtonPrint";
            this.iconButtonPrint.Size = new System.Drawing.Size(24, 24);
            this.iconButtonPrint.TabIndex = 7;
            this.iconButtonPrint.Text = "";
            // 
            // roundButton1
            // 
            this.roundButton1.Checked = false;
            this.roundButton1.ImageTransparentColor = System.Drawing.Color.Empty;
            this.roundButton1.Location = new System.Drawing.Point(10, 43);
            this.roundButton1.MinimumSize = new System.Drawing.Size(0, 0);
            this.roundButton1.Name = "roundButton1";
            this.roundButton1.Size = new System.Drawing.Size(40, 40);
            this.roundButton1.TabIndex = 4;
            this.roundButton1.Text = "roundButton1";
            this.roundButton1.UseVisualStyleBackColor = true;
            // 
            // roundButton2
            // 
            this.roundButton2.Checked = false;
            this.roundButton2.ImageTransparentColor = System.Drawing.Color.Empty;
            this.roundButton2.Location = new System.Drawing.Point(56, 43);
            this.roundButton2.MinimumSize = new System.Drawing.Size(0, 0);
            this.roundButton2.Name = "roundButton2";
            this.roundButton2.Size = new System.Drawing.Size(40, 40);
            this.roundButton2.TabIndex = 5;
            this.roundButton2.Text = "roundButton2";
            this.roundButton2.UseVisualStyleBackColor = true;
            // 
            // roundButton3
            // 
            this.roundButton3.Checked = false;
            this.roundButton3.ImageTransparentColor = System.Drawing.Color.Empty;
            this.roundButton3.Location = new System.Drawing.Point(102, 43);
            this.roundButton3.MinimumSize = new System.Drawing.Size(0, 0);
            this.roundButton3.Name = "roundButton3";
            this.roundButton3.Size = new System.Drawing.Size(40, 40);
            this.roundButton3.TabIndex = 6;
            this.roundButton3.Text = "roundButton3";
            this.roundButton3.UseVisualStyleBackColor = true;
            // 
            // roundButton4
            // 
            this.roundButton4.Checked = false;
            this.roundButton4.ImageTransparentColor = System.Drawing.Color.Empty;
            this.roundButton4.Location = new System.Drawing.Point(148, 43);
            this.roundButton4.MinimumSize = new System.Drawing.Size(0, 0);
            this.roundButton4.Name = "roundButton4";
            this.roundButton4.Size = new System.Drawing.Size(40, 40);
            this.roundButton4.TabIndex = 7;
            this.roundButton4.Text = "roundButton4";
            this.roundButton4.UseVisualStyleBackColor = true;
            // 
            // menuGroupBox2
            // 
            this.menuGroupBox2.CanToggle = false;
            this.menuGroupBox2.CaptionFormatFlag = ZALNERO.Common.UI.MenuGroupBox.FormatFlag.NoWrap;
            this.menuGroupBox2.CaptionStyle = ZALNERO.Common.UI.MenuGroupBox.CaptionStyleEnum.None;
            this.menuGroupBox2.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.menuGroupBox2.Controls.Add(this.iconButtonSetup);
            this.menuGroupBox2.Controls.Add(this.comboBoxProtocols);
            this.menuGroupBox2.ForeColor = System.Drawing.Color.White;
            this.menuGroupBox2.Location = new System.Drawing.Point(0, 89);
            this.menuGroupBox2.Name = "menuGroupBox2";
            this.menuGroupBox2.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.menuGroupBox2.Size = new System.Drawing.Size(202, 46);
            this.menuGroupBox2.TabIndex = 8;
            this.menuGroupBox2.Text = "menuGroupBox2";
            // 
            // iconButtonSetup
            // 
            this.iconButtonSetup.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonSetup.Image = global::ZALNERO.Common.UI.Properties.Resources.Setup_24x24;
            this.iconButtonSetup.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonSetup.Location = new System.Drawing.Point(174, 11);
            this.iconButtonSetup.Name = "iconButtonSetup";
            this.iconButtonSetup.Size = new System.Drawing.Size(24, 24);
            this.iconButtonSetup.TabIndex = 11;
            this.iconButtonSetup.Text = "";
            // 
            // comboBoxProtocols
            // 
            this.comboBoxProtocols.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxProtocols.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxProtocols.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxProtocols.FormattingEnabled = true;
            this.comboBoxProtocols.IntegralHeight = false;
            this.comboBoxProtocols.Location = new System.Drawing.Point(15, 11);
            this.comboBoxProtocols.Name = "comboBoxProtocols";
            this.comboBoxProtocols.Size = new System.Drawing.Size(153, 22);
            this.comboBoxProtocols.TabIndex = 1;
            // 
            // menuGroupBox3
            // 
            this.menuGroupBox3.CanToggle = false;
            this.menuGroupBox3.CaptionFormatFlag = ZALNERO.Common.UI.MenuGroupBox.FormatFlag.NoWrap;
            this.menuGroupBox3.CaptionStyle = ZALNERO.Common.UI.MenuGroupBox.CaptionStyleEnum.None;
            this.menuGroupBox3.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.menuGroupBox3.Controls.Add(this.iconButtonCurrentSession);
            this.menuGroupBox3.Controls.Add(this.comboBoxSessions);
            this.menuGroupBox3.ForeColor = System.Drawing.Color.White;
            this.menuGroupBox3.Location = new System.Drawing.Point(0, 141);
            this.menuGroupBox3.Name = "menuGroupBox3";
            this.menuGroupBox3.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.menuGroupBox3.Size = new System.Drawing.Size(202, 46);
            this.menuGroupBox3.TabIndex = 9;
            this.menuGroupBox3.Text = "menuGroupBox3";
            // 
            // iconButtonCurrentSession
            // 
            this.iconButtonCurrentSession.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonCurrentSession.Image = global::ZALNERO.Common.UI.Properties.Resources.new_24x24;
            this.iconButtonCurrentSession.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonCurrentSession.Location = new System.Drawing.Point(174, 11);
            this.iconButtonCurrentSession.Name = "iconButtonCurrentSession";
            this.iconButtonCurrentSession.Size = new System.Drawing.Size(24, 24);
            this.iconButtonCurrentSession.TabIndex = 4;
            this.iconButtonCurrentSession.Text = "";
            // 
            // comboBoxSessions
            // 
            this.comboBoxSessions.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxSessions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSessions.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxSessions.FormattingEnabled = true;
            this.comboBoxSessions.IntegralHeight = false;
            this.comboBoxSessions.Location = new System.Drawing.Point(15, 11);
            this.comboBoxSessions.Name = "comboBoxSessions";
            this.comboBoxSessions.Size = new System.Drawing.Size(153, 22);
            this.comboBoxSessions.TabIndex = 2;
            // 
            // labelInstrumentImage
            // 
            this.labelInstrumentImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInstrumentImage.BackgroundImage = global::ZALNERO.Common.UI.Properties.Resources.Simulation_200x100;
            this.labelInstrumentImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.labelInstrumentImage.Controls.Add(this.progressIndicatorTest);
            this.labelInstrumentImage.Location = new System.Drawing.Point(-3, 349);
            this.labelInstrumentImage.Margin = new System.Windows.Forms.Padding(0);
            this.labelInstrumentImage.Name = "labelInstrumentImage";
            this.labelInstrumentImage.Size = new System.Drawing.Size(200, 111);
            this.labelInstrumentImage.TabIndex = 13;
            // 
            // progressIndicatorTest
            // 
            this.progressIndicatorTest.Active = false;
            this.progressIndicatorTest.Font = new System.Drawing.Font("Tahoma", 14.25F);
            this.progressIndicatorTest.ForeColor = System.Drawing.Color.White;
            this.progressIndicatorTest.InnerCircleRadius = 30;
            this.progressIndicatorTest.Location = new System.Drawing.Point(122, 35);
            this.progressIndicatorTest.Name = "progressIndicatorTest";
            this.progressIndicatorTest.NumberSpoke = 30;
            this.progressIndicatorTest.OuterCircleRadius = 35;
            this.progressIndicatorTest.ShowText = true;
            this.progressIndicatorTest.Size = new System.Drawing.Size(79, 79);
            this.progressIndicatorTest.TabIndex = 13;
            this.progressIndicatorTest.Text = "1";
            // 
            // MainReducedUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelInstrumentImage);
            this.Controls.Add(this.menuGroupBox3);
            this.Controls.Add(this.menuGroupBox2);
            this.Controls.Add(this.roundButton4);
            this.Controls.Add(this.roundButton3);
            this.Controls.Add(this.roundButton2);
            this.Controls.Add(this.roundButton1);
            this.Controls.Add(this.menuPanel1);
            this.Controls.Add(this.contentFrame1);
            this.Name = "MainReducedUserControl";
            this.Size = new System.Drawing.Size(960, 740);
            this.menuPanel1.ResumeLayout(false);
            this.menuGroupBox2.ResumeLayout(false);
            this.menuGroupBox3.ResumeLayout(false);
            this.labelInstrumentImage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
