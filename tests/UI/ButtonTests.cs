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
            var button = new IconButton { Size = new Size(24, 24), Image = image, Enabled = false, BackColor = Color.White };

            using (var shown = new Bitmap(24, 24))
            {
                button.DrawToBitmap(shown, new Rectangle(0, 0, 24, 24));
                Color middle = shown.GetPixel(12, 12);
                Assert.True(middle.R == middle.G && middle.G == middle.B && middle.R < 240, middle.ToString());
            }

            button.Image = null;
            Assert.Null(button.Image);
        }
    }
}
