/*
 * Checks the button controls of ZALNERO.Common.UI. It covers when RoundButton raises
 * CheckedChanged, how its click sets the form's DialogResult, and how a disabled IconButton draws
 * its image. It also checks that StartButton and PauseButton click once from Enter or Space
 * wherever the pointer is. The nested subclasses expose the protected key handlers so key presses
 * can be fed in directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZALNERO.Common.UI;

namespace Tests.UI
{
    public class ButtonTests
    {
        [Fact]
        public void RoundButtonCheckedChangedOnlyWhenChecked()
        {
            var button = new RoundButton();
            int raised = 0;
            button.CheckedChanged += (sender, e) => raised++;
            // Setting true is expected to raise CheckedChanged once; setting false afterwards must
            // not raise it again.
            button.Checked = true;
            Assert.Equal(1, raised);
            button.Checked = false;
            Assert.Equal(1, raised);
        }

        [Fact]
        public void RoundButtonClickSetsItsFormsDialogResult()
        {
            using (var form = new Form())
            {
                var button = new RoundButton { DialogResult = DialogResult.Retry };
                form.Controls.Add(button);
                form.Show();
                // The button belongs to the form, so its click is expected to copy Retry into
                // form.DialogResult.
                button.PerformClick();
                Assert.Equal(DialogResult.Retry, form.DialogResult);
            }
        }

        [Fact]
        public void DisabledIconButtonShowsTheMonochromeShadowOfItsImage()
        {
            var image = new Bitmap(24, 24);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(Color.Red);
            // The image is solid red on a white back colour. Disabled, the middle pixel must be
            // grey with equal channels below 240, so it is neither red nor the white background.
            var button = new IconButton { Size = new Size(24, 24), Image = image, Enabled = false, BackColor = Color.White };

            using (var shown = new Bitmap(24, 24))
            {
                button.DrawToBitmap(shown, new Rectangle(0, 0, 24, 24));
                Color middle = shown.GetPixel(12, 12);
                Assert.True(middle.R == middle.G && middle.G == middle.B && middle.R < 240, middle.ToString());
            }

            // Clearing the image, creating the window through Handle, turning on AutoSize, and
            // setting an empty ImageList with index -1 must all run without exception. AutoSize
            // with no image must keep the 24 by 24 size.
            button.Image = null;
            Assert.Null(button.Image);
            IntPtr handle = button.Handle;
            button.AutoSize = true;
            Assert.Equal(new Size(24, 24), button.Size);
            button.ImageList = new ImageList();
            button.ImageIndex = -1;
        }

        class StartButton : ZALNERO.Common.UI.StartButton
        {
            /// <summary>
            /// Calls the protected key handlers in the order a key press would, down then up.
            /// </summary>
            public void Press(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
                OnKeyUp(new KeyEventArgs(key));
            }
        }

        class PauseButton : ZALNERO.Common.UI.PauseButton
        {
            public void Press(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
                OnKeyUp(new KeyEventArgs(key));
            }
        }

        [Fact]
        public void StartAndPauseButtonsClickOnceFromTheKeyboardWhereverThePointerIs()
        {
            using (var form = new Form())
            {
                var start = new StartButton { DialogResult = DialogResult.OK };
                // Placed 100 px lower so that the pointer over one button is never over the other.
                var pause = new PauseButton { Location = new Point(0, 100) };
                form.Controls.AddRange(new Control[] { start, pause });
                form.Show();
                int clicks = 0;
                start.Click += (sender, e) => clicks++;
                pause.Click += (sender, e) => clicks++;

                // The pointer goes to the form's far corner, off both buttons.
                Cursor.Position = form.PointToScreen(new Point(form.ClientSize.Width - 1, form.ClientSize.Height - 1));
                start.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                pause.Press(Keys.Enter);
                // One click comes from start.PerformClick and one from Enter on the pause button.
                Assert.Equal(2, clicks);

                foreach (var (button, press) in new (Control, Action<Keys>)[] { (start, start.Press), (pause, pause.Press) })
                {
                    // With the pointer over the button, and DoEvents letting the control see that
                    // move, a Space press must still click exactly once.
                    Cursor.Position = button.PointToScreen(new Point(button.Width / 2, 10));
                    Application.DoEvents();
                    clicks = 0;
                    press(Keys.Space);
                    Assert.Equal(1, clicks);
                }
            }
        }
    }
}
