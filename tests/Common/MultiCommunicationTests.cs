using System.Linq;
using Xunit;
using ZALNERO.Common.StandardCommunication;

namespace Tests.Common
{
    public class MultiCommunicationTests
    {
        [Fact]
        public void CallsGoToTheCommunicationThatConnected()
        {
            var first = new RecordingCommunication(1, 2);
            var second = new RecordingCommunication(3);
            var multi = new MultiCommunication(first, second);
            // Devices are listed in the order of the communications passed in.
            Assert.Equal(new long[] { 1, 2, 3 }, multi.FindDevices());

            // A failed Connect leaves nothing selected, so the next command throws.
            Assert.False(multi.Connect(4));
            var parameters = new Parameters();
            Assert.Throws<DeviceNotFoundException>(() => multi.SendCommand(5, ref parameters));

            Assert.True(multi.Connect(3));
            multi.SendCommand(6, ref parameters);
            Assert.Equal(new ushort[] { 6 }, second.Commands.Select(sent => sent.Command));
            Assert.Empty(first.Commands);

            // Disconnect closes the connected communication and forgets it.
            multi.Disconnect();
            Assert.False(second.IsConnected);
            Assert.Throws<DeviceNotFoundException>(() => multi.SendCommand(7, ref parameters));
        }
    }
}
