/*
 * Stand-in for a Titan device and the Windows USB stack it sits behind: neither is here. It exports
 * the setupapi.dll, kernel32.dll (CreateFileW only) and winusb.dll functions that UsbCommunication
 * calls, with their Windows signatures; Mono loads it as libsetupapi.so, libkernel32.so and
 * libwinusb.so, which are links to one library, so all of them share one device.
 *
 * The device has product id 0x100E; its serial number, manufacturer and product strings come from
 * TITAN_SERIAL, TITAN_MANUFACTURER and TITAN_PRODUCT. It reads the frames that UsbCommunication
 * writes (command, parameter length, data length, parameters, data) and answers each with a reply
 * frame (parameter length, parameters) from its own state. A memory image sent with
 * SetWriteMemoryInit, SendWriteMemory and SetWriteMemoryEnd is reported on standard error.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int BOOL;
typedef void *HANDLE;
typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;
typedef struct { uint32_t cbSize; GUID InterfaceClassGuid; uint32_t Flags; void *Reserved; } SP_DEVICE_INTERFACE_DATA;
typedef struct { int PipeType; uint8_t PipeId; uint16_t MaximumPacketSize; uint8_t Interval; } WINUSB_PIPE_INFORMATION;

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_SEM_TIMEOUT 121
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259
#define INVALID_HANDLE_VALUE ((HANDLE)(intptr_t)-1)

#define PRODUCT_ID 0x100E
#define IN_PIPE 0x81
#define OUT_PIPE 0x02
#define PACKET_SIZE 512

/* Handles far above any file descriptor, so that Mono's own close of them touches nothing. */
static HANDLE const device_set = (HANDLE)(intptr_t)0x7E570001;
static HANDLE const device_file = (HANDLE)(intptr_t)0x7E570002;
static HANDLE const device_usb = (HANDLE)(intptr_t)0x7E570003;
static const char device_path[] = "\\\\?\\usb#vid_0000&pid_100e#titan";

/* The 12 bytes that GetMcuFirmwareVersion answers: hardware (2), MCU and DSP minor, then the
 * MCU date and time and the DSP date and time, as ushorts. */
static uint8_t versions[12] = { 1, 0, 1, 1 };

static uint8_t *received;
static size_t received_length;
static uint8_t reply[2 + 0xFFFF];
static size_t reply_length;

static uint16_t memory_type;
static uint32_t memory_count, memory_received, memory_checksum;

static const char *setting(const char *name, const char *plain)
{
	const char *value = getenv(name);
	return value != NULL ? value : plain;
}

static uint16_t u16(const uint8_t *p) { return (uint16_t)(p[0] | p[1] << 8); }
static uint32_t u32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

static void answer(const uint8_t *parameters, uint16_t length)
{
	reply[0] = (uint8_t)length;
	reply[1] = (uint8_t)(length >> 8);
	if (length > 0)
		memcpy(reply + 2, parameters, length);
	reply_length = 2 + length;
}

static void command(uint16_t number, const uint8_t *parameters, uint16_t length, const uint8_t *data, uint32_t data_length)
{
	switch (number) {
	case 0x0800: /* GetMcuFirmwareVersion */
		answer(versions, sizeof versions);
		return;
	case 0x0408: /* SetVersionDate: change bits, then the fields in the order of the reply */
		if (length >= 14) {
			uint16_t changes = u16(parameters);
			const uint8_t *fields = parameters + 2;
			if (changes & 0x01)
				memcpy(versions, fields, 2);
			if (changes & 0x02) {
				versions[2] = fields[2];
				memcpy(versions + 4, fields + 4, 4);
			}
			if (changes & 0x04) {
				versions[3] = fields[3];
				memcpy(versions + 8, fields + 8, 4);
			}
		}
		break;
	case 0x0405: /* SetWriteMemoryInit: memory type, start address, byte count */
		if (length >= 10) {
			memory_type = u16(parameters);
			memory_count = u32(parameters + 6);
			memory_received = memory_checksum = 0;
		}
		break;
	case 0x8000: /* SendWriteMemory */
		memory_received += data_length;
		for (uint32_t i = 0; i < data_length; i++)
			memory_checksum += data[i];
		break;
	case 0x0406: /* SetWriteMemoryEnd: reported, and answered with the bytes received and checksum */
		fprintf(stderr, "titan stand-in: memory type 0x%02X: %u of %u bytes received, checksum 0x%08X\n",
			memory_type, memory_received, memory_count, memory_checksum);
		uint8_t report[8];
		for (int i = 0; i < 4; i++) {
			report[i] = (uint8_t)(memory_received >> 8 * i);
			report[4 + i] = (uint8_t)(memory_checksum >> 8 * i);
		}
		answer(report, sizeof report);
		return;
	}
	answer(NULL, 0);
}

/* setupapi.dll */

HANDLE SetupDiGetClassDevsW(const GUID *guid, const uint16_t *enumerator, HANDLE parent, uint32_t flags)
{
	return device_set;
}

BOOL SetupDiEnumDeviceInterfaces(HANDLE set, void *info, const GUID *guid, uint32_t index, SP_DEVICE_INTERFACE_DATA *data)
{
	if (set != device_set || index > 0) {
		errno = ERROR_NO_MORE_ITEMS;
		return 0;
	}
	data->InterfaceClassGuid = *guid;
	data->Flags = 1;
	return 1;
}

BOOL SetupDiGetDeviceInterfaceDetailW(HANDLE set, SP_DEVICE_INTERFACE_DATA *data, uint8_t *detail, uint32_t size, uint32_t *required, void *info)
{
	uint32_t needed = 4 + 2 * sizeof device_path;
	if (required != NULL)
		*required = needed;
	if (detail == NULL || size < needed) {
		errno = ERROR_INSUFFICIENT_BUFFER;
		return 0;
	}
	for (size_t i = 0; i < sizeof device_path; i++) {
		detail[4 + 2 * i] = (uint8_t)device_path[i];
		detail[5 + 2 * i] = 0;
	}
	return 1;
}

BOOL SetupDiDestroyDeviceInfoList(HANDLE set)
{
	return 1;
}

/* kernel32.dll */

HANDLE CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, HANDLE template)
{
	for (size_t i = 0; i < sizeof device_path; i++) {
		if (name[i] != (uint8_t)device_path[i]) {
			errno = ERROR_FILE_NOT_FOUND;
			return INVALID_HANDLE_VALUE;
		}
	}
	return device_file;
}

/* winusb.dll */

BOOL WinUsb_Initialize(HANDLE file, HANDLE *usb)
{
	if (file != device_file) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	*usb = device_usb;
	return 1;
}

BOOL WinUsb_Free(HANDLE usb)
{
	return 1;
}

BOOL WinUsb_GetDescriptor(HANDLE usb, uint8_t type, uint8_t index, uint16_t language, uint8_t *buffer, uint32_t length, uint32_t *transferred)
{
	uint8_t descriptor[2 + 2 * 126] = { 0 };
	uint32_t size;
	if (type == 1) {
		size = 18;
		descriptor[0] = 18;
		descriptor[1] = 1;
		descriptor[2] = 0x00, descriptor[3] = 0x02; /* USB 2.0 */
		descriptor[7] = 64;
		descriptor[10] = PRODUCT_ID & 0xFF, descriptor[11] = PRODUCT_ID >> 8;
		descriptor[14] = 1, descriptor[15] = 2, descriptor[16] = 3; /* string indexes */
		descriptor[17] = 1;
	} else if (type == 3 && index >= 1 && index <= 3) {
		const char *text = index == 1 ? setting("TITAN_MANUFACTURER", "Manufacturer")
			: index == 2 ? setting("TITAN_PRODUCT", "Titan") : setting("TITAN_SERIAL", "1001");
		size_t characters = strlen(text) > 126 ? 126 : strlen(text);
		size = (uint32_t)(2 + 2 * characters);
		descriptor[0] = (uint8_t)size;
		descriptor[1] = 3;
		for (size_t i = 0; i < characters; i++)
			descriptor[2 + 2 * i] = (uint8_t)text[i];
	} else {
		errno = ERROR_FILE_NOT_FOUND;
		return 0;
	}
	if (size > length)
		size = length;
	memcpy(buffer, descriptor, size);
	*transferred = size;
	return 1;
}

BOOL WinUsb_QueryInterfaceSettings(HANDLE usb, uint8_t alternate, uint8_t *descriptor)
{
	static const uint8_t interface[9] = { 9, 4, 0, 0, 2, 0xFF, 0, 0, 0 };
	memcpy(descriptor, interface, sizeof interface);
	return 1;
}

BOOL WinUsb_QueryPipe(HANDLE usb, uint8_t alternate, uint8_t index, WINUSB_PIPE_INFORMATION *pipe)
{
	if (index > 1) {
		errno = ERROR_NO_MORE_ITEMS;
		return 0;
	}
	pipe->PipeType = 2; /* bulk */
	pipe->PipeId = index == 0 ? IN_PIPE : OUT_PIPE;
	pipe->MaximumPacketSize = PACKET_SIZE;
	pipe->Interval = 0;
	return 1;
}

/* Takes the bytes written and answers every whole frame among them. */
BOOL WinUsb_WritePipe(HANDLE usb, uint8_t pipe, const uint8_t *buffer, uint32_t length, uint32_t *transferred, void *overlapped)
{
	if (usb != device_usb || pipe != OUT_PIPE) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	received = realloc(received, received_length + length);
	memcpy(received + received_length, buffer, length);
	received_length += length;
	*transferred = length;

	while (received_length >= 8) {
		uint16_t parameter_length = u16(received + 2);
		uint32_t data_length = u32(received + 4);
		size_t frame = 8 + parameter_length + (size_t)data_length;
		if (received_length < frame)
			break;
		command(u16(received), received + 8, parameter_length, received + 8 + parameter_length, data_length);
		memmove(received, received + frame, received_length - frame);
		received_length -= frame;
	}
	return 1;
}

BOOL WinUsb_ReadPipe(HANDLE usb, uint8_t pipe, uint8_t *buffer, uint32_t length, uint32_t *transferred, void *overlapped)
{
	if (usb != device_usb || pipe != IN_PIPE || reply_length == 0) {
		errno = usb != device_usb ? ERROR_INVALID_HANDLE : ERROR_SEM_TIMEOUT;
		return 0;
	}
	uint32_t size = reply_length < length ? (uint32_t)reply_length : length;
	memcpy(buffer, reply, size);
	memmove(reply, reply + size, reply_length - size);
	reply_length -= size;
	*transferred = size;
	return 1;
}

BOOL WinUsb_AbortPipe(HANDLE usb, uint8_t pipe)
{
	return 1;
}
