using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Tests.UI
{
    static class Pump
    {
        /// <summary>
        /// Runs the window messages until done is true, for five seconds at most.
        /// </summary>
        public static bool Until(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>
        /// Calls action once the window messages run again, as a click while a modal loop waits.
        /// </summary>
        public static void Later(Action action)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                timer.Dispose();
                action();
            };
            timer.Start();
        }
    }
}
