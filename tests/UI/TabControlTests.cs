/*
 * Checks that releasing the mouse on the selected tab's close box removes that page only when no
 * ClosingTab handler cancels the close, and that CloseTab is raised once for each page removed. A
 * nested subclass reaches the protected OnMouseUp, so the test can click without a real mouse.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.UI
{
    public class TabControlTests
    {
        class TabControl : ZALNERO.Common.UI.TabControl
        {
            /// <summary>
            /// Puts the mouse on the close box of the selected tab and releases the button there.
            /// </summary>
            public void ClickCloseBox()
            {
                Rectangle tab = GetTabRect(SelectedIndex);
                // Aims six pixels in from the tab's top right corner, so a tab rectangle at (2, 2,
                // 60, 20) gives the point (56, 8).
                Cursor.Position = PointToScreen(new Point(tab.Right - 6, tab.Top + 6));
                Application.DoEvents();
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, tab.Right - 6, tab.Top + 6, 0));
            }
        }

        [Fact]
        public void ClickOnTheCloseBoxRemovesThePageUnlessCancelled()
        {
            using (var form = new Form { Size = new Size(400, 300) })
            {
                var tabs = new TabControl { Dock = DockStyle.Fill, CloseableTabs = true };
                tabs.TabPages.Add("one");
                tabs.TabPages.Add("two");
                tabs.TabPages.Add("three");
                form.Controls.Add(tabs);
                form.Show();
                // GetTabRect needs laid-out tabs. Pump.Until stops after five seconds, and its
                // result is ignored here.
                Pump.Until(() => tabs.IsHandleCreated);

                bool cancel = true;
                int closed = 0;
                // The lambda captures cancel, so changing cancel later switches the handler's
                // answer without subscribing again.
                tabs.ClosingTab += (sender, e) => e.Cancel = cancel;
                tabs.CloseTab += () => closed++;
                tabs.ClickCloseBox();
                Assert.Equal(3, tabs.TabPages.Count);
                Assert.Equal(0, closed);

                cancel = false;
                tabs.ClickCloseBox();
                Assert.Equal(2, tabs.TabPages.Count);
                Assert.Equal(1, closed);
                // SelectedIndex stays at its default of 0, so the page removed is the first one.
                Assert.DoesNotContain(tabs.TabPages.Cast<TabPage>(), page => page.Text == "one");
            }
        }
    }
}
