/* Stand-in for the Windows bitmap loading the game calls: user32's LoadImageW (a bitmap loaded
   from a file), gdi32's GetObjectW and DeleteObject, and kernel32's GetModuleHandleW. LoadImageW
   really reads, from a file name in ASCII, an uncompressed bottom-up 24- or 32-bit .bmp file into
   a DIB of 4-byte aligned rows, and GetObjectW describes it as a BITMAP, laid out as on 64-bit
   Windows. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct BITMAP
{
	int32_t bmType;
	int32_t bmWidth;
	int32_t bmHeight;
	int32_t bmWidthBytes;
	uint16_t bmPlanes;
	uint16_t bmBitsPixel;
	void *bmBits;
} BITMAP;

static int thisModule;

void *GetModuleHandleW(const uint16_t *moduleName)
{
	return moduleName == NULL ? &thisModule : NULL;
}

static uint32_t readLittleEndian(const unsigned char *bytes, int count)
{
	uint32_t value = 0;
	for (int i = count - 1; i >= 0; i--)
	{
		value = value << 8 | bytes[i];
	}

	return value;
}

void *LoadImageW(void *instance, const uint16_t *name, unsigned type, int width, int height, unsigned flags)
{
	char path[4096];
	size_t length = 0;
	for (; *name != 0 && length < sizeof path - 1; name++)
	{
		path[length++] = (char)*name;
	}

	path[length] = 0;
	FILE *file = fopen(path, "rb");
	if (file == NULL)
	{
		return NULL;
	}

	unsigned char header[54];
	BITMAP *bitmap = NULL;
	if (fread(header, 1, sizeof header, file) == sizeof header && header[0] == 'B' && header[1] == 'M')
	{
		uint32_t bitsOffset = readLittleEndian(header + 10, 4);
		int32_t bitmapWidth = (int32_t)readLittleEndian(header + 18, 4);
		int32_t bitmapHeight = (int32_t)readLittleEndian(header + 22, 4);
		uint16_t bitsPixel = (uint16_t)readLittleEndian(header + 28, 2);
		uint32_t compression = readLittleEndian(header + 30, 4);
		int32_t rowBytes = (bitmapWidth * bitsPixel / 8 + 3) & ~3;
		if (bitmapWidth > 0 && bitmapHeight > 0 && (bitsPixel == 24 || bitsPixel == 32) && compression == 0 && fseek(file, bitsOffset, SEEK_SET) == 0)
		{
			bitmap = calloc(1, sizeof *bitmap);
			unsigned char *bits = malloc((size_t)rowBytes * bitmapHeight);
			if (bitmap != NULL && bits != NULL && fread(bits, (size_t)rowBytes, (size_t)bitmapHeight, file) == (size_t)bitmapHeight)
			{
				bitmap->bmWidth = bitmapWidth;
				bitmap->bmHeight = bitmapHeight;
				bitmap->bmWidthBytes = rowBytes;
				bitmap->bmPlanes = 1;
				bitmap->bmBitsPixel = bitsPixel;
				bitmap->bmBits = bits;
			}
			else
			{
				free(bits);
				free(bitmap);
				bitmap = NULL;
			}
		}
	}

	fclose(file);
	return bitmap;
}

int GetObjectW(void *object, int size, void *buffer)
{
	if (object == NULL)
	{
		return 0;
	}

	int copied = size < (int)sizeof(BITMAP) ? size : (int)sizeof(BITMAP);
	memcpy(buffer, object, copied);
	return copied;
}

int DeleteObject(void *object)
{
	if (object == NULL)
	{
		return 0;
	}

	free(((BITMAP *)object)->bmBits);
	free(object);
	return 1;
}
