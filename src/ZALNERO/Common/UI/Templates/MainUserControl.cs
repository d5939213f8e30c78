/*
 * Lays out a 960x740 screen template: a 202-pixel-wide menu column of group boxes, round buttons,
 * icon buttons, two combo boxes and a start button, beside a content frame anchored on all four
 * sides so it stretches with the control. Its child fields are protected so derived controls can
 * reach them. The constructor builds everything once through InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALNERO.Common.UI.Properties;

namespace ZALNERO.Common.UI.Templates
{
    public class MainUserControl : GradientUserControl
    {
        #region Constructeur / Destructeur / Méthodes protégées

        public MainUserControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only during explicit disposal, and only when it is
            // non-null, before the base class disposes itself.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region Variables non liées à des contrôles WinDesigner

        private System.ComponentModel.IContainer components;

        #endregion
        #region Variables WinDesigner

        protected ZALNERO.Common.UI.ContentFrame contentFrame1;
        protected ZALNERO.Common.UI.StartButton startButton1;
        protected ZALNERO.Common.UI.MenuPanel menuPanel1;
        protected ZALNERO.Common.UI.MenuGroupBox menuGroupBox1;
        protected ZALNERO.Common.UI.RoundButton roundButton1;
        protected ZALNERO.Common.UI.RoundButton roundButton2;
        protected ZALNERO.Common.UI.RoundButton roundButton3;
        protected ZALNERO.Common.UI.RoundButton roundButton4;
        protected MenuGroupBox menuGroupBox2;
        protected System.Windows.Forms.ComboBox comboBoxProtocols;
        protected MenuGroupBox menuGroupBox3;
        protected System.Windows.Forms.ComboBox comboBoxSessions;
        protected ZALNERO.Common.UI.IconButton iconButtonSetup;
        protected ZALNERO.Common.UI.IconButton iconButtonCurrentSession;
        /// <summary>
        /// Despite its name this is a Panel that shows a centered background image and hosts the
        /// progress indicator.
        /// </summary>
        protected System.Windows.Forms.Panel labelInstrumentImage;
        protected ZALNERO.Common.UI.ProgressIndicator progressIndicatorTest;
        protected ZALNERO.Common.UI.IconButton iconButtonExit;
        protected ZALNERO.Common.UI.IconButton iconButtonSave;
        protected ZALNERO.Common.UI.IconButton iconButtonPrint;
        protected MenuGroupBox menuGroupBox5;
        protected MenuGroupBox menuGroupBox4;
        protected ZALNERO.Common.UI.IconButton iconButtonGuide;

        #endregion
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Layout is suspended on each container before its children are configured, then resumed
        /// with false at the end so the many property changes trigger no intermediate layout
        /// passes.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentFrame1 = new ZALNERO.Common.UI.ContentFrame();
            this.startButton1 = new ZALNERO.Common.UI.StartButton();
            this.menuPanel1 = new ZALNERO.Common.UI.MenuPanel();
            this.iconButtonExit = new ZALNERO.Common.UI.IconButton();
            this.iconButtonSave = new ZALNERO.Common.UI.IconButton();
            this.iconButtonPrint = new ZALNERO.Common.UI.IconButton();
            this.menuGroupBox1 = new ZALNERO.Common.UI.MenuGroupBox();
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
            this.menuGroupBox5 = new ZALNERO.Common.UI.MenuGroupBox();
            this.menuGroupBox4 = new ZALNERO.Common.UI.MenuGroupBox();
            this.iconButtonGuide = new ZALNERO.Common.UI.IconButton();
            this.menuPanel1.SuspendLayout();
            this.menuGroupBox2.SuspendLayout();
            this.menuGroupBox3.SuspendLayout();
            this.labelInstrumentImage.SuspendLayout();
            this.SuspendLayout();
            // contentFrame1
            this.contentFrame1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.contentFrame1.BackColor = System.Drawing.Color.Empty;
            this.contentFrame1.Location = new System.Drawing.Point(212, 0);
            this.contentFrame1.Name = "contentFrame1";
            this.contentFrame1.Size = new System.Drawing.Size(735, 740);
            this.contentFrame1.TabIndex = 0;
            // startButton1
            this.startButton1.BackColor = System.Drawing.Color.Transparent;
            this.startButton1.Location = new System.Drawing.Point(10, 655);
            this.startButton1.Name = "startButton1";
            this.startButton1.Size = new System.Drawing.Size(192, 85);
            this.startButton1.TabIndex = 1;
            this.startButton1.UseVisualStyleBackColor = true;
            // menuPanel1
            this.menuPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.menuPanel1.Controls.Add(this.iconButtonGuide);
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
            // iconButtonExit
            this.iconButtonExit.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonExit.Image = global::ZALNERO.Common.UI.Properties.Resources.Exit_24x24;
            this.iconButtonExit.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonExit.Location = new System.Drawing.Point(159, 12);
            this.iconButtonExit.Name = "iconButtonExit";
            this.iconButtonExit.Size = new System.Drawing.Size(24, 24);
            this.iconButtonExit.TabIndex = 5;
            this.iconButtonExit.Text = "";
            // iconButtonSave
            this.iconButtonSave.Enabled = false;
            this.iconButtonSave.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonSave.Image = global::ZALNERO.Common.UI.Properties.Resources.Save_24x24;
            this.iconButtonSave.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonSave.Location = new System.Drawing.Point(129, 12);
            this.iconButtonSave.Name = "iconButtonSave";
            this.iconButtonSave.Size = new System.Drawing.Size(24, 24);
            this.iconButtonSave.TabIndex = 6;
            this.iconButtonSave.Text = "";
            // iconButtonPrint
            this.iconButtonPrint.Enabled = false;
            this.iconButtonPrint.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonPrint.Image = global::ZALNERO.Common.UI.Properties.Resources.Print_24x24;
            this.iconButtonPrint.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonPrint.Location = new System.Drawing.Point(98, 12);
            this.iconButtonPrint.Name = "iconButtonPrint";
            this.iconButtonPrint.Size = new System.Drawing.Size(24, 24);
            this.iconButtonPrint.TabIndex = 7;
            this.iconButtonPrint.Text = "";
            // menuGroupBox1
            this.menuGroupBox1.CanToggle = false;
            this.menuGroupBox1.CaptionFormatFlag = ZALNERO.Common.UI.MenuGroupBox.FormatFlag.NoWrap;
            this.menuGroupBox1.CaptionStyle = ZALNERO.Common.UI.MenuGroupBox.CaptionStyleEnum.None;
            this.menuGroupBox1.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.menuGroupBox1.ForeColor = System.Drawing.Color.White;
            this.menuGroupBox1.Location = new System.Drawing.Point(0, 463);
            this.menuGroupBox1.Name = "menuGroupBox1";
            this.menuGroupBox1.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.menuGroupBox1.Size = new System.Drawing.Size(202, 179);
            this.menuGroupBox1.TabIndex = 3;
            this.menuGroupBox1.Text = "menuGroupBox1";
            // roundButton1
            this.roundButton1.Checked = false;
            this.roundButton1.ImageTransparentColor = System.Drawing.Color.Empty;
            this.roundButton1.Location = new System.Drawing.Point(10, 43);
            this.roundButton1.MinimumSize = new System.Drawing.Size(0, 0);
            this.roundButton1.Name = "roundButton1";
            this.roundButton1.Size = new System.Drawing.Size(40, 40);
            this.roundButton1.TabIndex = 4;
            this.roundButton1.Text = "roundButton1";
            this.roundButton1.UseVisualStyleBackColor = true;
            // roundButton2
            this.roundButton2.Checked = false;
            this.roundButton2.ImageTransparentColor = System.Drawing.Color.Empty;
            this.roundButton2.Location = new System.Drawing.Point(56, 43);
            this.roundButton2.MinimumSize = new System.Drawing.Size(0, 0);
            this.roundButton2.Name = "roundButton2";
            this.roundButton2.Size = new System.Drawing.Size(40, 40);
            this.roundButton2.TabIndex = 5;
            this.roundButton2.Text = "roundButton2";
            this.roundButton2.UseVisualStyleBackColor = true;
            // roundButton3
            this.roundButton3.Checked = false;
            this.roundButton3.ImageTransparentColor = System.Drawing.Color.Empty;
            this.roundButton3.Location = new System.Drawing.Point(102, 43);
            this.roundButton3.MinimumSize = new System.Drawing.Size(0, 0);
            this.roundButton3.Name = "roundButton3";
            this.roundButton3.Size = new System.Drawing.Size(40, 40);
            this.roundButton3.TabIndex = 6;
            this.roundButton3.Text = "roundButton3";
            this.roundButton3.UseVisualStyleBackColor = true;
            // roundButton4
            this.roundButton4.Checked = false;
            this.roundButton4.ImageTransparentColor = System.Drawing.Color.Empty;
            this.roundButton4.Location = new System.Drawing.Point(148, 43);
            this.roundButton4.MinimumSize = new System.Drawing.Size(0, 0);
            this.roundButton4.Name = "roundButton4";
            this.roundButton4.Size = new System.Drawing.Size(40, 40);
            this.roundButton4.TabIndex = 7;
            this.roundButton4.Text = "roundButton4";
            this.roundButton4.UseVisualStyleBackColor = true;
            // menuGroupBox2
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
            // iconButtonSetup
            this.iconButtonSetup.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonSetup.Image = global::ZALNERO.Common.UI.Properties.Resources.Setup_24x24;
            this.iconButtonSetup.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonSetup.Location = new System.Drawing.Point(174, 11);
            this.iconButtonSetup.Name = "iconButtonSetup";
            this.iconButtonSetup.Size = new System.Drawing.Size(24, 24);
            this.iconButtonSetup.TabIndex = 11;
            this.iconButtonSetup.Text = "";
            // comboBoxProtocols
            this.comboBoxProtocols.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxProtocols.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxProtocols.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxProtocols.FormattingEnabled = true;
            this.comboBoxProtocols.IntegralHeight = false;
            this.comboBoxProtocols.Location = new System.Drawing.Point(15, 11);
            this.comboBoxProtocols.Name = "comboBoxProtocols";
            this.comboBoxProtocols.Size = new System.Drawing.Size(153, 22);
            this.comboBoxProtocols.TabIndex = 1;
            // menuGroupBox3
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
            // iconButtonCurrentSession
            this.iconButtonCurrentSession.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonCurrentSession.Image = global::ZALNERO.Common.UI.Properties.Resources.new_24x24;
            this.iconButtonCurrentSession.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonCurrentSession.Location = new System.Drawing.Point(174, 11);
            this.iconButtonCurrentSession.Name = "iconButtonCurrentSession";
            this.iconButtonCurrentSession.Size = new System.Drawing.Size(24, 24);
            this.iconButtonCurrentSession.TabIndex = 4;
            this.iconButtonCurrentSession.Text = "";
            // comboBoxSessions
            this.comboBoxSessions.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxSessions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSessions.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxSessions.FormattingEnabled = true;
            this.comboBoxSessions.IntegralHeight = false;
            this.comboBoxSessions.Location = new System.Drawing.Point(15, 11);
            this.comboBoxSessions.Name = "comboBoxSessions";
            this.comboBoxSessions.Size = new System.Drawing.Size(153, 22);
            this.comboBoxSessions.TabIndex = 2;
            // labelInstrumentImage
            this.labelInstrumentImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInstrumentImage.BackgroundImage = global::ZALNERO.Common.UI.Properties.Resources.Simulation_200x100;
            this.labelInstrumentImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.labelInstrumentImage.Controls.Add(this.progressIndicatorTest);
            this.labelInstrumentImage.Location = new System.Drawing.Point(-3, 349);
            this.labelInstrumentImage.Margin = new System.Windows.Forms.Padding(0);
            this.labelInstrumentImage.Name = "labelInstrumentImage";
            this.labelInstrumentImage.Size = new System.Drawing.Size(200, 111);
            this.labelInstrumentImage.TabIndex = 13;
            // progressIndicatorTest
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
            // menuGroupBox5
            this.menuGroupBox5.CanToggle = false;
            this.menuGroupBox5.CaptionFormatFlag = ZALNERO.Common.UI.MenuGroupBox.FormatFlag.NoWrap;
            this.menuGroupBox5.CaptionStyle = ZALNERO.Common.UI.MenuGroupBox.CaptionStyleEnum.None;
            this.menuGroupBox5.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.menuGroupBox5.ForeColor = System.Drawing.Color.White;
            this.menuGroupBox5.Location = new System.Drawing.Point(0, 224);
            this.menuGroupBox5.Name = "menuGroupBox5";
            this.menuGroupBox5.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.menuGroupBox5.RoundedCorners = ZALNERO.Common.UI.Corners.BottomRight;
            this.menuGroupBox5.Size = new System.Drawing.Size(202, 30);
            this.menuGroupBox5.TabIndex = 19;
            this.menuGroupBox5.Text = "menuGroupBox5";
            // menuGroupBox4
            this.menuGroupBox4.CanToggle = false;
            this.menuGroupBox4.CaptionFormatFlag = ZALNERO.Common.UI.MenuGroupBox.FormatFlag.NoWrap;
            this.menuGroupBox4.CaptionStyle = ZALNERO.Common.UI.MenuGroupBox.CaptionStyleEnum.None;
            this.menuGroupBox4.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.menuGroupBox4.ForeColor = System.Drawing.Color.White;
            this.menuGroupBox4.Location = new System.Drawing.Point(0, 193);
            this.menuGroupBox4.Name = "menuGroupBox4";
            this.menuGroupBox4.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.menuGroupBox4.RoundedCorners = ZALNERO.Common.UI.Corners.TopRight;
            this.menuGroupBox4.Size = new System.Drawing.Size(202, 30);
            this.menuGroupBox4.TabIndex = 18;
            this.menuGroupBox4.Text = "menuGroupBox4";
            // iconButtonGuide
            this.iconButtonGuide.Hotkey = System.Drawing.Text.HotkeyPrefix.None;
            this.iconButtonGuide.Image = global::ZALNERO.Common.UI.Properties.Resources.Information_24x24;
            this.iconButtonGuide.ImageTransparentColor = System.Drawing.Color.Empty;
            this.iconButtonGuide.Location = new System.Drawing.Point(65, 12);
            this.iconButtonGuide.Name = "iconButtonGuide";
            this.iconButtonGuide.Size = new System.Drawing.Size(24, 24);
            this.iconButtonGuide.TabIndex = 20;
            this.iconButtonGuide.Text = "";
            // MainUserControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.menuGroupBox5);
            this.Controls.Add(this.menuGroupBox4);
            this.Controls.Add(this.labelInstrumentImage);
            this.Controls.Add(this.menuGroupBox3);
            this.Controls.Add(this.menuGroupBox2);
            this.Controls.Add(this.roundButton4);
            this.Controls.Add(this.roundButton3);
            this.Controls.Add(this.roundButton2);
            this.Controls.Add(this.roundButton1);
            this.Controls.Add(this.menuGroupBox1);
            this.Controls.Add(this.menuPanel1);
            this.Controls.Add(this.startButton1);
            this.Controls.Add(this.contentFrame1);
            this.Name = "MainUserControl";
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
