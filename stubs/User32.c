/*
 * Stand-in for the one User32.dll call that CursorEx makes, LoadCursorFromFile, which Mono does not
 * have. It reads the file and returns a non-zero handle when it is a well-formed cursor file (the
 * .cur header: reserved 0, type 2, at least one image, every image lying inside the file), and
 * zero for anything else. Mono loads it as libUser32.so.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

static uintptr_t next_handle = 0x7C000000;

static uint32_t u16(const uint8_t *p) { return p[0] | p[1] << 8; }
static uint32_t u32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

/* The file name comes as Mono marshals a string by default here: UTF-8. */
void *LoadCursorFromFile(const char *name)
{
	FILE *file = fopen(name, "rb");
	if (file == NULL)
		return NULL;
	fseek(file, 0, SEEK_END);
	long length = ftell(file);
	rewind(file);
	uint8_t *data = malloc(length > 0 ? length : 1);
	length = (long)fread(data, 1, length > 0 ? length : 0, file);
	fclose(file);

	int valid = length >= 6 && u16(data) == 0 && u16(data + 2) == 2 && u16(data + 4) > 0
		&& length >= 6 + 16 * (long)u16(data + 4);
	for (uint32_t i = 0; valid && i < u16(data + 4); i++) {
		const uint8_t *entry = data + 6 + 16 * i;
		uint32_t size = u32(entry + 8), offset = u32(entry + 12);
		valid = size > 0 && offset >= 6 + 16 * u16(data + 4) && (uint64_t)offset + size <= (uint64_t)length;
	}
	free(data);
	return valid ? (void *)next_handle++ : NULL;
}
