using System.Collections.Generic;
using System.IO;
using Xunit;
using ZALNERO.Common.StandardCommunication;

namespace Tests.Common
{
    public class MultiCommunicationTests
    {
        class FakeCommunication : IStandardCommunication
        {
            readonly long[] serials;
            public readonly List<ushort> Commands = new List<ushort>();
            public bool IsConnected;

            public FakeCommunication(params long[] serials)
            {
                this.serials = serials;
            }

            public IEnumerable<long> FindDevices() => serials;
            public bool Connect(long serial) => IsConnected = System.Array.IndexOf(serials, serial) >= 0;
            public void Disconnect() => IsConnected = false;
            public void SendCommand(ushort command, ref Parameters parameters) => Commands.Add(command);
            public void SendCommand(ushort command, ref Parameters parameters, Stream data, int dataLength) => Commands.Add(command);
            public TimeoutHandlerDelegate TimeoutHandler { get; set; }
            public int DataOutSize => 64;
            public ProductInformation ProductInformation => null;
        }

        [Fact]
        public void CallsGoToTheCommunicationThatConnected()
        {
            var first = new FakeCommunication(1, 2);
            var second = new FakeCommunication(3);
            var multi = new MultiCommunication(first, second);
            Assert.Equal(new long[] { 1, 2, 3 }, multi.FindDevices());

            Assert.False(multi.Connect(4));
            var parameters = new Parameters();
            Assert.Throws<DeviceNotFoundException>(() => multi.SendCommand(5, ref parameters));

            Assert.True(multi.Connect(3));
            multi.SendCommand(6, ref parameters);
            Assert.Equal(new ushort[] { 6 }, second.Commands);
            Assert.Empty(first.Commands);

            multi.Disconnect();
            Assert.False(second.IsConnected);
            Assert.Throws<DeviceNotFoundException>(() => multi.SendCommand(7, ref parameters));
        }
    }
}
