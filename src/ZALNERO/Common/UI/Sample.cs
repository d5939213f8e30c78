/*
 * Builds a demonstration window: a File menu with Exit, the main template screen filling the rest,
 * and a tab control placed inside that screen's ContentFrame. Each tab gets a scrolling flow panel
 * filled with one group of controls. The Buttons tab also holds buttons that open a dialog, a
 * message box, a timed splash, or another template in its own window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZALNERO.Common.UI.Templates;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// The window that Program.Main opens: the main template screen, with the library's controls
	/// on tabs in its content area, and buttons that open the dialogs and the other templates.
	/// </summary>
	public class Sample : GradientForm
	{
		readonly MainUserControl mainScreen = new MainUserControl();
		readonly ProgressIndicator progressIndicator = new ProgressIndicator();

		public Sample()
		{
			Text = "ZALNERO.Common.UI Sample";
			ClientSize = new Size(960, 764);

			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			ToolStripMenuItem exit = new ToolStripMenuItem("E&xit", null, (sender, e) => Close());
			file.DropDownItems.Add(exit);
			menu.Items.Add(file);
			MenuStripExtender extender = new MenuStripExtender();
			extender.SetReference(file, file);
			extender.SetReference(exit, exit);

			mainScreen.Dock = DockStyle.Fill;
			// Docking is laid out from the last added control back, so the menu, added after the
			// fill-docked screen, claims the top edge first and is not covered.
			Controls.Add(mainScreen);
			Controls.Add(menu);
			MainMenuStrip = menu;

			// Labels and RadioButtons choose dark text only when they find the ContentFrame above
			// them as their parent is set, so each container is in place before its controls.
			TabControl tabs = new TabControl { Dock = DockStyle.Fill, CloseableTabs = true };
			// First takes the first ContentFrame among the screen's direct children and throws if
			// there is none.
			mainScreen.Controls.OfType<ContentFrame>().First().Controls.Add(tabs);
			InputControls(Page(tabs, "Inputs"));
			Page(tabs, "Lists").Controls.AddRange(ListControls());
			Page(tabs, "Buttons").Controls.AddRange(ButtonControls());
			Page(tabs, "Indicators").Controls.AddRange(IndicatorControls());
		}

		static FlowLayoutPanel Page(TabControl tabs, string text)
		{
			// The page joins the tabs before the flow panel joins the page, so the flow panel
			// already sits under the ContentFrame when controls are added to it.
			TabPage page = new TabPage(text);
			tabs.TabPages.Add(page);
			FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Transparent };
			page.Controls.Add(flow);
			return flow;
		}

		void InputControls(FlowLayoutPanel flow)
		{
			// The starting text 123 matches the digits-only pattern given in RegularExpression.
			TextBox number = new TextBox { RegularExpression = "^[0-9]+$", Text = "123", Width = 150 };
			Label label = new Label { Text = "Digits only:", AutoSize = true };

			ComboBox combo = new ComboBox { Width = 150 };
			combo.Items.AddRange(new object[] { "Left", "Right", "Both" });
			combo.SelectedIndex = 0;
			ListBox list = new ListBox { Size = new Size(150, 80) };
			list.Items.AddRange(new object[] { "First", "Second", "Third" });

			GroupBox group = new GroupBox { Text = "GroupBox", Size = new Size(300, 110) };

			flow.Controls.AddRange(new Control[]
			{
				label, number, combo, new DateTimePicker { Width = 200 }, list,
				new RichTextBox { Text = "RichTextBox", Size = new Size(200, 80) }, group,
			});
			group.Controls.Add(new RadioButton { Text = "RadioButton 1", Location = new Point(15, 35), Width = 130, Checked = true });
			group.Controls.Add(new RadioButton { Text = "RadioButton 2", Location = new Point(15, 65), Width = 130 });
		}

		static Control[] ListControls()
		{
			// With ascending sorting the rows show as Alpha, Beta, Gamma whatever order they are
			// added in.
			ListView listView = new ListView { View = View.Details, Size = new Size(320, 150), Sorting = SortOrder.Ascending, HeaderStyle = ColumnHeaderStyle.Clickable };
			listView.Columns.Add("Name", 150);
			listView.Columns.Add("Value", 150);
			listView.Items.Add(new ListViewItem(new[] { "Beta", "2" }));
			listView.Items.Add(new ListViewItem(new[] { "Alpha", "3" }));
			listView.Items.Add(new ListViewItem(new[] { "Gamma", "1" }));

			DragAndDrop dragAndDrop = new DragAndDrop { Size = new Size(520, 220), BackColor = Color.SteelBlue, SettingLeftPanelText = "Available", SettingRightPanelText = "Selected" };
			// Three items start on the left side and one on the right.
			foreach (string text in new[] { "Item 1", "Item 2", "Item 3" })
				dragAndDrop.LeftSideDataList.Add(new DragAndDrop.DragAndDropItem { text = text });
			dragAndDrop.RightSideDataList.Add(new DragAndDrop.DragAndDropItem { text = "Item 4" });

			return new Control[] { listView, dragAndDrop };
		}

		/// <summary>
		/// An instance method because the dialog openers pass this window as owner.
		/// </summary>
		Control[] ButtonControls()
		{
			return new Control[]
			{
				new Button { Text = "Button" },
				new IconButton { Image = Properties.Resources.Save_24x24 },
				new RoundButton { Text = "Round" },
				new StartButton { Text = "Start" },
				new PauseButton { Text = "Pause" },
				Opener("Error dialog", (sender, e) => new ErrorDialog().ShowDialog(this)),
				Opener("Message box", (sender, e) => MessageBoxFullScreen.ShowMessageBox("A message in the window.", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this)),
				Opener("Splash", (sender, e) => ShowSplash()),
				Opener("Protocol setup", (sender, e) => ShowTemplate(new ProtocolSetupUserControl())),
				Opener("Reduced main", (sender, e) => ShowTemplate(new MainReducedUserControl())),
			};
		}

		Control[] IndicatorControls()
		{
			progressIndicator.Active = true;
			ProgressIndicatorEx progressEx = new ProgressIndicatorEx { MaxValue = 4, ProgressValue = 2, Size = new Size(200, 200) };
			progressEx.ProgressEvents.AddRange(new[] { "0", "1", "2", "3" });
			progressEx.ProgressLabels.AddRange(new[] { "Start", "Probe", "Measure", "Done" });
			return new Control[]
			{
				new ProgressBar { Value = 60, Width = 200 }, progressIndicator, progressEx,
				new LeakMeter(), new OverlayIndicator { Size = new Size(20, 20) }, new Arc { Size = new Size(100, 60) },
				new IAResidualInhibitionTimer { BackColor = Color.White },
			};
		}

		/// <summary>
		/// Shared helper for the Buttons tab: a 120-pixel Button whose Click runs the given
		/// handler.
		/// </summary>
		static Button Opener(string text, EventHandler click)
		{
			Button button = new Button { Text = text, Width = 120 };
			button.Click += click;
			return button;
		}

		void ShowSplash()
		{
			// The timer ticks once after 2000 milliseconds: it disposes itself, so it does not
			// tick again, and then closes the splash.
			Splash splash = Splash.Show(this, "Working...");
			Timer timer = new Timer { Interval = 2000 };
			timer.Tick += (sender, e) =>
			{
				timer.Dispose();
				splash.Close();
			};
			timer.Start();
		}

		void ShowTemplate(Control template)
		{
			// The form's client area is sized to the template before the template is docked to
			// fill it, so it opens at the template's own size; Show keeps it modeless and owned by
			// this window.
			GradientForm form = new GradientForm { Text = template.GetType().Name, ClientSize = template.Size };
			template.Dock = DockStyle.Fill;
			form.Controls.Add(template);
			form.Show(this);
		}
	}
}
