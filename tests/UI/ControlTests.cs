/*
 * Drives the dialogs and controls of ZALNERO.Common.UI through their buttons and input handlers.
 * It covers the full-screen message box, the error dialog, the leak meter's keys and range, and
 * the folding of a menu group box. It also covers dragging an item between the panels of
 * DragAndDrop and showing the template controls. Calls that wait for an answer get it from an
 * action handed to Pump.Later, which finds controls by name and clicks one. Waits for painting or
 * animation go through Pump.Until, whose bool result is asserted where the change must happen.
 * Nested subclasses expose protected handlers so input can be fed in directly.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZALNERO.Common.UI;
using ZALNERO.Common.UI.Templates;

namespace Tests.UI
{
    public class ControlTests
    {
        /// <summary>
        /// Searches all nested controls and requires exactly one control of that name; Single
        /// throws on none or several.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        [Fact]
        public void MessageBoxReturnsTheAnswerClicked()
        {
            using (var form = new GradientForm())
            {
                form.Show();
                string[] shown = null;
                // ShowMessageBox returns only once an answer is clicked, so the click is queued
                // before the call; the action expects the box to be among the form's controls when
                // it runs.
                Pump.Later(() =>
                {
                    var box = form.Controls.OfType<MessageBoxFullScreen>().Single();
                    shown = box.Controls.Find("flowPanel1", true).Single().Controls.Cast<Control>().Where(button => button.Visible).Select(button => button.Text).ToArray();
                    Find<ZALNERO.Common.UI.Button>(box, "buttonYes").PerformClick();
                });
                // For YesNo only No and Yes are expected to be visible, in that order, and the
                // answer clicked comes back as the result.
                Assert.Equal(DialogResult.Yes, MessageBoxFullScreen.ShowMessageBox("Go on?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, form));
                Assert.Equal(new[] { "No", "Yes" }, shown);
                // The box is expected to be removed from the form once answered.
                Assert.Empty(form.Controls.OfType<MessageBoxFullScreen>());

                Pump.Later(() =>
                {
                    var box = form.Controls.OfType<MessageBoxFullScreen>().Single();
                    shown = box.Controls.Find("flowPanel1", true).Single().Controls.Cast<Control>().Where(button => button.Visible).Select(button => button.Text).ToArray();
                    Find<ZALNERO.Common.UI.Button>(box, "buttonOk").PerformClick();
                });
                Assert.Equal(DialogResult.OK, MessageBoxFullScreen.ShowMessageBox("Done.", "Note", MessageBoxButtons.OK, MessageBoxIcon.Information, form));
                // The OK button's text is expected to read Ok.
                Assert.Equal(new[] { "Ok" }, shown);
            }
        }

        [Theory]
        [InlineData("buttonSend", DialogResult.OK)]
        [InlineData("buttonDontSend", DialogResult.Cancel)]
        public void ErrorDialogClosesWithTheButtonsResult(string button, DialogResult result)
        {
            // ShowDialog blocks, so the description is typed and the button clicked from the
            // queued action.
            using (var dialog = new ErrorDialog())
            {
                Pump.Later(() =>
                {
                    Find<ZALNERO.Common.UI.TextBox>(dialog, "textBoxErrorDescription").Text = "It stopped.";
                    Find<ZALNERO.Common.UI.Button>(dialog, button).PerformClick();
                });
                Assert.Equal(result, dialog.ShowDialog());
                // Description is expected to return the text typed before closing, and the Send
                // button keeps its text.
                Assert.Equal("It stopped.", dialog.Description);
                Assert.Equal("Send", Find<ZALNERO.Common.UI.Button>(dialog, "buttonSend").Text);
            }
        }

        class LeakMeter : ZALNERO.Common.UI.LeakMeter
        {
            /// <summary>
            /// Exposes ProcessDialogKey, whose true result means the meter handled the key.
            /// </summary>
            public bool Press(Keys key) => ProcessDialogKey(key);
        }

        [Fact]
        public void LeakMeterStaysInRangeAndMovesWithTheArrowKeys()
        {
            using (var form = new Form())
            {
                var meter = new LeakMeter();
                form.Controls.Add(meter);
                form.Show();
                meter.Focus();
                // Focus arrives through the message loop, so messages are pumped until the meter
                // reports it.
                Pump.Until(() => meter.Focused);
                // Set before subscribing, so this change is not counted.
                meter.Value = 0;
                int changes = 0;
                meter.ValueChanged += (sender, e) => changes++;

                // Up is expected to raise the value by SmallChange and Left to lower it by the
                // same step, each raising ValueChanged once.
                Assert.True(meter.Press(Keys.Up));
                Assert.Equal(meter.SmallChange, meter.Value);
                Assert.True(meter.Press(Keys.Left));
                Assert.Equal(0, meter.Value);
                Assert.Equal(2, changes);

                meter.Value = 50;
                // Values outside -20 to 20 are expected to be clamped to the nearer end.
                Assert.Equal(20, meter.Value);
                meter.Value = -50;
                Assert.Equal(-20, meter.Value);
            }
        }

        class MenuGroupBox : ZALNERO.Common.UI.MenuGroupBox
        {
            /// <summary>
            /// A left click at (20, 10), a point the test treats as inside the caption.
            /// </summary>
            public void ClickCaption() => OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, 20, 10, 0));
        }

        [Fact]
        public void MenuGroupBoxFoldsToItsCaptionOnlyWhenItCanToggle()
        {
            using (var form = new Form { Size = new Size(400, 400) })
            {
                var box = new MenuGroupBox { Size = new Size(200, 150), CanToggle = true };
                // CanToggle keeps its default here, and the test expects this box not to fold.
                var fixedBox = new MenuGroupBox { Size = new Size(200, 150), Top = 200 };
                form.Controls.AddRange(new Control[] { box, fixedBox });
                form.Show();

                box.ClickCaption();
                // Folding happens over time, so the height is polled until it reaches the caption
                // height; the second click must bring back the full 150.
                Assert.True(Pump.Until(() => box.Height == Measures.MenuGroupBox.CaptionHeight));
                box.ClickCaption();
                Assert.True(Pump.Until(() => box.Height == 150));

                fixedBox.ClickCaption();
                var clock = System.Diagnostics.Stopwatch.StartNew();
                // Pumps for 200 ms to give any fold time to begin before checking that the height
                // is unchanged.
                Pump.Until(() => clock.ElapsedMilliseconds > 200);
                Assert.Equal(150, fixedBox.Height);
            }
        }

        class DragAndDrop : ZALNERO.Common.UI.DragAndDrop
        {
            public void Mouse(string what, int x, int y)
            {
                // The click count is 0 for a move and 1 for a press or a release.
                var e = new MouseEventArgs(MouseButtons.Left, what == "move" ? 0 : 1, x, y, 0);
                if (what == "down") OnMouseDown(e);
                else if (what == "up") OnMouseUp(e);
                else OnMouseMove(e);
            }
        }

        [Fact]
        public void DragAndDropMovesAnItemDraggedOntoTheRightPanel()
        {
            using (var form = new Form { Size = new Size(500, 300) })
            {
                var dragAndDrop = new DragAndDrop { Size = new Size(400, 200), BackColor = Color.SteelBlue, SettingLeftPanelText = "Available", SettingRightPanelText = "Selected" };
                var item1 = new ZALNERO.Common.UI.DragAndDrop.DragAndDropItem { text = "Item 1" };
                var item2 = new ZALNERO.Common.UI.DragAndDrop.DragAndDropItem { text = "Item 2" };
                var item4 = new ZALNERO.Common.UI.DragAndDrop.DragAndDropItem { text = "Item 4" };
                dragAndDrop.LeftSideDataList.AddRange(new[] { item1, item2 });
                dragAndDrop.RightSideDataList.Add(item4);
                form.Controls.Add(dragAndDrop);
                form.Show();
                // The panels and items are laid out while painting: the left panel spans x 40 to 140
                // from y 65, the right one x 260 to 360, and each row is 24 px from y 70.
                Assert.True(Pump.Until(() => !item1.rect.IsEmpty));

                // x 60 lies inside the left panel and y 80 falls in the first row, 70 to 94, so
                // the press picks Item 1. The pointer moves there first, as a real one would.
                dragAndDrop.Mouse("move", 60, 80);
                dragAndDrop.Mouse("down", 60, 80);
                dragAndDrop.Mouse("move", 300, 90);
                // Released at (300, 90), inside the right panel's x range of 260 to 360.
                dragAndDrop.Mouse("up", 300, 90);

                Assert.Equal(new[] { item2 }, dragAndDrop.LeftSideDataList);
                // The dragged item leaves the left list and is appended after the item already on
                // the right.
                Assert.Equal(new[] { item4, item1 }, dragAndDrop.RightSideDataList);
            }
        }

        [Fact]
        public void TemplatesCanBeShown()
        {
            // Each template is placed in a GradientForm sized to fit it and shown; DoEvents
            // processes pending messages before Visible is checked.
            foreach (Control template in new Control[] { new MainUserControl(), new MainReducedUserControl(), new ProtocolSetupUserControl() })
            {
                using (var form = new GradientForm { ClientSize = template.Size })
                {
                    form.Controls.Add(template);
                    form.Show();
                    Application.DoEvents();
                    Assert.True(template.Visible);
                }
            }
        }
    }
}
