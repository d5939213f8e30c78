using System;
using Xunit;
using ZALNERO.Common.StandardCommunication;

namespace Tests.Common
{
    public class ParametersTests
    {
        enum Wide : ushort { Value = 0x0102 }

        [Fact]
        public void ValuesComeBackInOrderAndWidthWritten()
        {
            var parameters = new Parameters();
            parameters.Write<byte>(0xAB);
            parameters.Write<short>(-2);
            parameters.Write(Wide.Value);
            parameters.Write(0x01020304);

            // Values are written little-endian, each at the width of its own type. For example,
            // short -2 gives FE FF and the ushort enum gives 02 01, for a total of 1 + 2 + 2 + 4 =
            // 9 bytes.
            Assert.Equal(new byte[] { 0xAB, 0xFE, 0xFF, 0x02, 0x01, 0x04, 0x03, 0x02, 0x01 }, parameters.ToArray());
            var reply = new Parameters(parameters.ToArray());
            Assert.Equal(0xAB, reply.Read<byte>());
            Assert.Equal(-2, reply.Read<short>());
            Assert.Equal(Wide.Value, reply.Read<Wide>());
            Assert.Equal(0x01020304, reply.Read<int>());

            // After Clear, reading starts again at the first byte written.
            parameters.Clear();
            parameters.Write<ushort>(7);
            Assert.Equal(new byte[] { 7, 0 }, parameters.ToArray());
            Assert.Equal(7, parameters.Read<ushort>());
        }

        [Fact]
        public void UnsupportedTypeIsRefused()
        {
            // A double is not among the written types.
            Assert.Throws<NotSupportedException>(() => new Parameters().Write(1.5));
        }
    }
}
