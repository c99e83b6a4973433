/*
 * Stand-in for the Format16bppRgb565 support that Debian's libgdiplus lacks.
 * Not part of the program: a shim loaded by Mono in place of libgdiplus (through MONO_CONFIG).
 * A 565 bitmap is kept as Format32bppRgb and reported as 565; a 565 lock hands out a converted
 * 565 buffer and converts it back on unlock when locked for writing. Every other Gdip* name
 * resolves in libgdiplus, which this library is linked against.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdlib.h>
#include <stdint.h>

#define RGB565 0x00021006
#define RGB32 0x00022009
#define ARGB32 0x0026200A
#define LOCK_READ 1
#define LOCK_WRITE 2

/* The leading fields of the BitmapData that libgdiplus and Mono share */
typedef struct {
	unsigned int Width;
	unsigned int Height;
	int Stride;
	int PixelFormat;
	void *Scan0;
} BitmapData;

typedef struct Entry {
	void *bitmap;
	BitmapData real;	/* the 32bpp lock, set while the bitmap is locked as 565 */
	uint16_t *buffer;	/* the 565 buffer handed out, NULL when not locked as 565 */
	int write;
	struct Entry *next;
} Entry;

static Entry *entries;	/* 565 bitmaps (no buffer) and 565 locks (with one) */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static void *gdiplus;

static void *real(const char *name)
{
	if (!gdiplus)
		gdiplus = dlopen("/usr/lib/libgdiplus.so.0", RTLD_LAZY);
	return dlsym(gdiplus, name);
}

static Entry *find(void *bitmap)
{
	Entry *e;
	for (e = entries; e; e = e->next)
		if (e->bitmap == bitmap && !e->buffer)
			return e;
	return NULL;
}

static Entry *add(void *bitmap)
{
	Entry *e = calloc(1, sizeof(Entry));
	e->bitmap = bitmap;
	e->next = entries;
	entries = e;
	return e;
}

static void drop(Entry *gone)
{
	Entry **p;
	for (p = &entries; *p; p = &(*p)->next)
		if (*p == gone) {
			*p = gone->next;
			free(gone->buffer);
			free(gone);
			return;
		}
}

static int is565(void *bitmap)
{
	Entry *e;
	pthread_mutex_lock(&lock);
	e = find(bitmap);
	pthread_mutex_unlock(&lock);
	return e != NULL;
}

static void mark565(void *bitmap)
{
	pthread_mutex_lock(&lock);
	add(bitmap);
	pthread_mutex_unlock(&lock);
}

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap)
{
	int (*create)(int, int, int, int, void *, void **) = real("GdipCreateBitmapFromScan0");
	int status;
	if (format != RGB565 || scan0)
		return create(width, height, stride, format, scan0, bitmap);
	status = create(width, height, 0, RGB32, NULL, bitmap);
	if (status == 0)
		mark565(*bitmap);
	return status;
}

int GdipGetImagePixelFormat(void *image, int *format)
{
	int (*get)(void *, int *) = real("GdipGetImagePixelFormat");
	int status = get(image, format);
	if (status == 0 && is565(image))
		*format = RGB565;
	return status;
}

int GdipCloneBitmapAreaI(int x, int y, int width, int height, int format, void *src, void **dst)
{
	int (*clone)(int, int, int, int, int, void *, void **) = real("GdipCloneBitmapAreaI");
	int status;
	if (format != RGB565)
		return clone(x, y, width, height, format, src, dst);
	status = clone(x, y, width, height, RGB32, src, dst);
	if (status == 0)
		mark565(*dst);
	return status;
}

int GdipBitmapLockBits(void *bitmap, const void *rect, unsigned int flags, int format, BitmapData *data)
{
	int (*lockbits)(void *, const void *, unsigned int, int, BitmapData *) = real("GdipBitmapLockBits");
	int status, x, y, stride, mine, write;
	uint16_t *buffer;
	Entry *e;

	if (format != RGB565)
		return lockbits(bitmap, rect, flags, format, data);

	/* A bitmap that is not 565 (an indexed GIF frame) is only read, as 32bpp */
	mine = is565(bitmap);
	write = mine && (flags & LOCK_WRITE);
	status = mine ? lockbits(bitmap, rect, flags, RGB32, data)
		: lockbits(bitmap, rect, LOCK_READ, ARGB32, data);
	if (status != 0)
		return status;

	stride = (data->Width * 2 + 3) & ~3;
	buffer = calloc((size_t)stride * data->Height + 1, 1);
	for (y = 0; y < (int)data->Height; y++) {
		uint8_t *src = (uint8_t *)data->Scan0 + (size_t)y * data->Stride;
		uint16_t *row = (uint16_t *)((uint8_t *)buffer + (size_t)y * stride);
		for (x = 0; x < (int)data->Width; x++, src += 4)
			row[x] = (uint16_t)(((src[2] >> 3) << 11) | ((src[1] >> 2) << 5) | (src[0] >> 3));
	}

	pthread_mutex_lock(&lock);
	e = add(bitmap);
	e->real = *data;
	e->buffer = buffer;
	e->write = write;
	pthread_mutex_unlock(&lock);

	data->Stride = stride;
	data->PixelFormat = RGB565;
	data->Scan0 = buffer;
	return 0;
}

int GdipBitmapUnlockBits(void *bitmap, BitmapData *data)
{
	int (*unlockbits)(void *, BitmapData *) = real("GdipBitmapUnlockBits");
	int status, x, y, stride;
	Entry *e;

	pthread_mutex_lock(&lock);
	for (e = entries; e; e = e->next)
		if (e->bitmap == bitmap && e->buffer)
			break;
	pthread_mutex_unlock(&lock);
	if (!e)
		return unlockbits(bitmap, data);

	stride = (e->real.Width * 2 + 3) & ~3;
	if (e->write)
		for (y = 0; y < (int)e->real.Height; y++) {
			uint8_t *dst = (uint8_t *)e->real.Scan0 + (size_t)y * e->real.Stride;
			uint16_t *row = (uint16_t *)((uint8_t *)e->buffer + (size_t)y * stride);
			for (x = 0; x < (int)e->real.Width; x++, dst += 4) {
				dst[2] = (uint8_t)(((row[x] >> 11) << 3) | (row[x] >> 13));
				dst[1] = (uint8_t)((((row[x] >> 5) & 0x3F) << 2) | ((row[x] >> 9) & 3));
				dst[0] = (uint8_t)(((row[x] & 0x1F) << 3) | ((row[x] >> 2) & 7));
				dst[3] = 0xFF;
			}
		}

	/* libgdiplus unlocks its own 32bpp lock; the caller's copy keeps the 565 values, as on Windows */
	data->Stride = e->real.Stride;
	data->PixelFormat = e->real.PixelFormat;
	data->Scan0 = e->real.Scan0;
	status = unlockbits(bitmap, data);
	data->Stride = stride;
	data->PixelFormat = RGB565;
	data->Scan0 = e->buffer;

	pthread_mutex_lock(&lock);
	drop(e);
	pthread_mutex_unlock(&lock);
	return status;
}

int GdipDisposeImage(void *image)
{
	int (*dispose)(void *) = real("GdipDisposeImage");
	Entry *e;
	pthread_mutex_lock(&lock);
	if ((e = find(image)))
		drop(e);
	pthread_mutex_unlock(&lock);
	return dispose(image);
}
