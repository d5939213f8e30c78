/*
 * Runs the FirmwareUpdate.exe example under mono from the test output folder and checks what it
 * prints. Before the update it must show the device and firmware, that the bundled firmware fits,
 * and the file version. It must then reach full progress and show the new firmware afterwards. The
 * device's lines on standard error must report each of four memory types as received.
 */
using System.Diagnostics;
using Xunit;

namespace Tests.FirmwareUpdater
{
    public class FirmwareUpdateExampleTests
    {
        /// <summary>
        /// Runs the example against the stand-in device of stubs/TitanDevice.c, which starts with
        /// firmware 1.01.01 and reports each memory image it receives on standard error.
        /// </summary>
        [Fact]
        public void UpdateSendsEveryBundledImage()
        {
            var start = new ProcessStartInfo("mono", "FirmwareUpdate.exe")
            {
                WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process example = Process.Start(start))
            {
                // Standard error is read asynchronously while standard output is read to the end;
                // reading them one after the other could block if the process filled the unread
                // pipe first.
                var errors = example.StandardError.ReadToEndAsync();
                string output = example.StandardOutput.ReadToEnd();
                example.WaitForExit();

                Assert.Contains("Device: Titan 1001", output);
                Assert.Contains("Firmware: 1.01.01", output);
                Assert.Contains("Bundled firmware fits: True", output);
                Assert.Contains("File version: 1.2.2.", output);
                Assert.Contains("Progress: 100", output);
                Assert.Contains("After the update:", output);
                Assert.Contains("Firmware: 1.02.02", output);
                // Each entry is a memory type with the byte counts reported for it; only presence
                // is checked, not order.
                foreach (string image in new[] { "0x03: 146 of 142", "0x05: 146 of 142", "0x0C: 48 of 48", "0x02: 80 of 80" })
                    Assert.Contains("memory type " + image + " bytes received", errors.Result);
            }
        }
    }
}
