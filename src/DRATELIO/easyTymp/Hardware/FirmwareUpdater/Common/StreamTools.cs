/*
 * Copies bytes between streams through a 256-byte buffer, either until Read returns zero or until
 * a given count is moved, then flushes the output.
 */
using System.IO;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common
{
  internal static class StreamTools
  {
    public static void Copy(Stream input, Stream output)
    {
      int l;
      byte[] buffer = new byte[256];
      while (true)
      {
        l = input.Read(buffer, 0, 256);
        if (l <= 0)
          break;
        output.Write(buffer, 0, l);
      }
      output.Flush();
    }

    public static void Copy(Stream input, Stream output, int length)
    {
      byte[] buffer = new byte[256];
      int l;
      while (length > 0)
      {
        // Asks for no more than the remaining count, so no input past the limit is consumed.
        if (length < 256)
        {
          l = input.Read(buffer, 0, length);
        }
        else
        {
          l = input.Read(buffer, 0, 256);
        }
        if (l <= 0)
          break;
        length -= l;
        output.Write(buffer, 0, l);
      }
      output.Flush();
    }
  }
}
