/*
 * Checks the shared UI pieces. The sample window must contain each listed control type somewhere
 * in its control tree. CursorEx must accept cursor data built in memory, as a file or as bytes,
 * and reject a text file. Splash must keep Message and Text in step and must stop running after
 * Close, which the test observes through its private closed event.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZALNERO.Common.UI;

namespace Tests.UI
{
    public class WindowTests
    {
        [Fact]
        public void SampleWindowShowsTheControls()
        {
            using (var sample = new Sample())
            {
                sample.Show();
                Application.DoEvents();
                Control[] all = Descendants(sample).ToArray();
                // The match is on the exact type, so a subclass of a listed type does not satisfy
                // it.
                foreach (Type type in new[] { typeof(ZALNERO.Common.UI.Templates.MainUserControl), typeof(ZALNERO.Common.UI.TabControl), typeof(LeakMeter), typeof(DragAndDrop), typeof(IAResidualInhibitionTimer) })
                    Assert.Contains(all, control => control.GetType() == type);
            }
        }

        /// <summary>
        /// Walks depth first and yields each control before its own children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                    yield return descendant;
            }
        }

        /// <summary>
        /// A cursor file of one 1x1 image.
        /// </summary>
        static byte[] CursorFile()
        {
            var file = new MemoryStream();
            var writer = new BinaryWriter(file);
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            writer.Write(new byte[] { 1, 1, 0, 0 });
            writer.Write((short)0);
            writer.Write((short)0);
            writer.Write(48);
            writer.Write(22);
            writer.Write(new byte[48]);
            return file.ToArray();
        }

        [Fact]
        public void CursorIsLoadedFromACursorFileOnly()
        {
            string cursorPath = Path.GetTempFileName();
            File.WriteAllBytes(cursorPath, CursorFile());
            Assert.NotNull(CursorEx.Load(cursorPath));
            // Convert takes the same bytes directly, without a file.
            Assert.NotNull(CursorEx.Convert(CursorFile()));

            string textPath = Path.GetTempFileName();
            File.WriteAllText(textPath, "not a cursor");
            // A file that is not a cursor must throw ApplicationException rather than return null.
            Assert.Throws<ApplicationException>(() => CursorEx.Load(textPath));
        }

        [Fact]
        public void SplashShowsItsMessageAndEndsItsThread()
        {
            // Covers both constructors: one given a null owner control, one given a point.
            foreach (Splash splash in new[] { new Splash((Control)null, "Wait"), new Splash(new System.Drawing.Point(10, 10), "Wait") })
            {
                splash.Message = "Loading";
                // Text reflects Message even before Show is called.
                Assert.Equal("Loading", splash.Text);
                splash.Show();
                Assert.True(splash.IsRunning);
                Assert.Equal("Loading", splash.Text);
                // Reads the private field by name, so renaming it makes GetField return null and
                // the test fail.
                var closed = (ManualResetEvent)typeof(Splash).GetField("closed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(splash);
                splash.Close();
                // Close may return before the splash has finished, so the test waits up to five
                // seconds for closed to be set before checking IsRunning.
                Assert.True(closed.WaitOne(5000));
                Assert.False(splash.IsRunning);
            }
        }
    }
}
