/*
 * Declares the P/Invoke entry points of the Windows winusb.dll library together with the policy
 * and descriptor-type numbers and the managed copies of the native structures those calls fill or
 * take. WinUsb_Initialize turns an open device file handle into the interface handle that every
 * other call takes, and WinUsb_Free releases it. Every import sets SetLastError, so after a false
 * return Marshal.GetLastWin32Error gives the failure code. Calls with an IntPtr overlapped
 * argument run synchronously when given IntPtr.Zero. The NativeOverlapped pointer overloads need
 * an unsafe context, and their completion is read through WinUsb_GetOverlappedResult.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace ZALNERO.Common.UsbCommunication
{
    static class WinUsb
    {
        /// <summary>
        /// The pipe policy type numbers, given as the PolicyType argument of WinUsb_GetPipePolicy
        /// and WinUsb_SetPipePolicy, range from 1 to 7 across this group.
        /// </summary>
        public const uint ALLOW_PARTIAL_READS = 0x05;
        public const uint AUTO_CLEAR_STALL = 2;
        public const uint AUTO_FLUSH = 0x06;
        public const uint IGNORE_SHORT_PACKETS = 0x04;
        public const uint PIPE_TRANSFER_TIMEOUT = 3;
        /// <summary>
        /// Declared as int, unlike the other policy numbers, so it needs a cast to uint when passed
        /// as PolicyType.
        /// </summary>
        public const int RAW_IO = 7;
        public const uint SHORT_PACKET_TERMINATE = 1;
        /// <summary>
        /// Standard USB descriptor type codes, passed as the DescriptorType byte of
        /// WinUsb_GetDescriptor: 1 selects the device descriptor and 3 a string descriptor.
        /// </summary>
        public const int USB_DEVICE_DESCRIPTOR_TYPE = 1;
        public const int USB_STRING_DESCRIPTOR_TYPE = 3;

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_AbortPipe(IntPtr InterfaceHandle, byte PipeID);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_ControlTransfer(IntPtr InterfaceHandle, WINUSB_SETUP_PACKET SetupPacket, byte[] Buffer, uint BufferLength, ref uint LengthTransferred, IntPtr Overlapped);

        /// <summary>
        /// When this returns before the transfer finishes, the buffer and the overlapped structure
        /// must stay pinned and alive until WinUsb_GetOverlappedResult reports completion.
        /// </summary>
        [DllImport("winusb.dll", SetLastError = true)]
        public unsafe static extern bool WinUsb_ControlTransfer(IntPtr InterfaceHandle, WINUSB_SETUP_PACKET SetupPacket, byte[] Buffer, uint BufferLength, ref uint LengthTransferred, System.Threading.NativeOverlapped* pOverlapped);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_Free(IntPtr InterfaceHandle);

        /// <summary>
        /// BufferLength should be the size of USB_DEVICE_DESCRIPTOR, which is 18 bytes.
        /// </summary>
        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_GetDescriptor(IntPtr InterfaceHandle, byte DescriptorType, byte Index, ushort LanguageID, out USB_DEVICE_DESCRIPTOR deviceDesc, uint BufferLength, out uint LengthTransfered);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_GetDescriptor(IntPtr InterfaceHandle, byte DescriptorType, byte Index, ushort LanguageID, byte[] Buffer, uint BufferLength, out uint LengthTransfered);

        /// <summary>
        /// With bWait true the call blocks until the overlapped operation completes; with false it
        /// returns at once and fails if the operation is still pending.
        /// </summary>
        [DllImport("winusb.dll", SetLastError = true)]
        public unsafe static extern bool WinUsb_GetOverlappedResult(IntPtr InterfaceHandle, System.Threading.NativeOverlapped* pOverlapped, out uint lpNumberOfBytesTransferred, bool bWait);

        /// <summary>
        /// ValueLength must match the out type: 1 for the byte overload and 4 for the uint
        /// overload. The byte form suits on/off policies, while PIPE_TRANSFER_TIMEOUT needs the
        /// uint form.
        /// </summary>
        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_GetPipePolicy(IntPtr InterfaceHandle, byte PipeID, uint PolicyType, ref uint ValueLength, out byte Value);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_GetPipePolicy(IntPtr InterfaceHandle, byte PipeID, uint PolicyType, ref uint ValueLength, out uint Value);

        /// <summary>
        /// The interface handle is written through the ref argument and must later be given to
        /// WinUsb_Free.
        /// </summary>
        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_Initialize(SafeFileHandle DeviceHandle, ref IntPtr InterfaceHandle);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_QueryDeviceInformation(IntPtr InterfaceHandle, uint InformationType, ref uint BufferLength, out byte Buffer);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_QueryInterfaceSettings(IntPtr InterfaceHandle, byte AlternateInterfaceNumber, out USB_INTERFACE_DESCRIPTOR UsbAltInterfaceDescriptor);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_QueryPipe(IntPtr InterfaceHandle, byte AlternateInterfaceNumber, byte PipeIndex, out WINUSB_PIPE_INFORMATION PipeInformation);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_ReadPipe(IntPtr InterfaceHandle, byte PipeID, byte[] pBuffer, uint BufferLength, out uint LengthTransferred, IntPtr Overlapped);

        [DllImport("winusb.dll", SetLastError = true)]
        public unsafe static extern bool WinUsb_ReadPipe(IntPtr InterfaceHandle, byte PipeID, byte[] pBuffer, uint BufferLength, out uint LengthTransferred, System.Threading.NativeOverlapped* pOverlapped);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_SetPipePolicy(IntPtr InterfaceHandle, byte PipeID, uint PolicyType, uint ValueLength, ref byte Value);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_SetPipePolicy(IntPtr InterfaceHandle, byte PipeID, uint PolicyType, uint ValueLength, ref uint Value);

        [DllImport("winusb.dll", SetLastError = true)]
        public static extern bool WinUsb_WritePipe(IntPtr InterfaceHandle, byte PipeID, byte[] pBuffer, uint BufferLength, out uint LengthTransferred, IntPtr Overlapped);

        /// <summary>
        /// Matches the native field order; the enum takes four bytes, so this struct is not packed.
        /// A PipeId with the 0x80 bit set is an IN (device to host) endpoint under the USB
        /// standard, for example 0x81, while 0x01 is OUT.
        /// </summary>
        public struct WINUSB_PIPE_INFORMATION
        {
            public USBD_PIPE_TYPE PipeType;
            public byte PipeId;

            public ushort MaximumPacketSize;
            public byte Interval;
        }

        /// <summary>
        /// Every field falls on its natural alignment, so the default sequential layout gives
        /// exactly 18 bytes with no padding, the length of a standard USB device descriptor.
        /// </summary>
        public struct USB_DEVICE_DESCRIPTOR
        {
            public byte bLength;
            public byte bDescriptorType;
            public ushort bcdUSB;
            public byte bDeviceClass;
            public byte bDeviceSubClass;
            public byte bDeviceProtocol;
            public byte bMaxPacketSize0;
            public ushort idVendor;
            public ushort idProduct;
            public ushort bcdDevice;
            public byte iManufacturer;
            public byte iProduct;
            public byte iSerialNumber;
            public byte bNumConfigurations;
        }

        public struct USB_CONFIGURATION_DESCRIPTOR
        {
            public byte bLength;
            public byte bDescriptorType;
            public ushort wTotalLength;
            public byte bNumInterfaces;
            public byte bConfigurationValue;
            public byte iConfiguration;
            public byte bmAttributes;
            public byte MaxPower;
        }

        /// <summary>
        /// Nine single-byte fields, so it is 9 bytes with no padding, the standard USB interface
        /// descriptor length.
        /// </summary>
        public struct USB_INTERFACE_DESCRIPTOR
        {
            public byte bLength;
            public byte bDescriptorType;
            public byte bInterfaceNumber;
            public byte bAlternateSetting;
            public byte bNumEndpoints;
            public byte bInterfaceClass;
            public byte bInterfaceSubClass;
            public byte bInterfaceProtocol;
            public byte iInterface;
        }

        // Windows API structure to fill with the SetupPacket that is passed to
        // a call to the WinUsb_ControlTransfer method.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WINUSB_SETUP_PACKET
        {
            public byte RequestType;
            public byte Request;
            public ushort Value;
            public ushort Index;
            public ushort Length;
        }

        // Windows API enumeration that declares USB endpoint types used with the
        // WinUsb_QueryPipe.
        public enum USBD_PIPE_TYPE
        {
            /// <summary>
            /// The implicit values 0 to 3 follow the USB endpoint transfer-type encoding, so
            /// reordering the members would change what each value means.
            /// </summary>
            UsbdPipeTypeControl,
            UsbdPipeTypeIsochronous,
            UsbdPipeTypeBulk,
            UsbdPipeTypeInterrupt
        }
    }
}
