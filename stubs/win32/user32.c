/* Stand-in for the Windows DLLs on Linux: the user32 and uxtheme entry points that Leaflet calls.
 * Windows here belong to Mono's own window system, so messages, themes and scroll bars sent to them
 * are answered with the plain values the callers expect; DCs and icons are real objects. */
#include <stdlib.h>
#include <dlfcn.h>
#include "win32.h"

void *GetDC(void *hwnd) { return new_dc(); }
int ReleaseDC(void *hwnd, dc *hdc) { free(hdc); return 1; }
intptr_t SendMessageW(void *hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam) { return 0; }
int EnableScrollBar(void *hwnd, uint32_t bar, uint32_t arrows) { return 1; }
int32_t SetWindowTheme(void *hwnd, const uint16_t *app, const uint16_t *idlist) { return S_OK; }

/* No Windows clipboard here, so it never holds an enhanced metafile. */
int OpenClipboard(void *owner) { return 1; }
int IsClipboardFormatAvailable(int format) { return 0; }
void *GetClipboardData(int format) { return NULL; }
int CloseClipboard(void) { return 1; }

static int (*create_bitmap)(int, int, int, int, void *, void **);
static int (*set_pixel)(void *, int, int, uint32_t);
static int (*dispose_image)(void *);

/* A plain icon: a page (file) or a yellow box (folder) with a dark edge on a clear margin. */
void *make_icon(int folder, int size)
{
	void *gdip, *bmp = NULL;
	int x, y, m = size / 8;
	if (!dispose_image && (gdip = dlopen("libgdiplus.so.0", RTLD_LAZY))) {
		/* Started at most once however often it is called, so it does not matter whether System.Drawing came first. */
		struct { uint32_t version; void *debug; int nothread, nocodecs; } in = { 1 };
		uintptr_t token;
		((int (*)(uintptr_t *, void *, void *))dlsym(gdip, "GdiplusStartup"))(&token, &in, NULL);
		create_bitmap = dlsym(gdip, "GdipCreateBitmapFromScan0");
		set_pixel = dlsym(gdip, "GdipBitmapSetPixel");
		dispose_image = dlsym(gdip, "GdipDisposeImage");
	}
	if (!dispose_image || create_bitmap(size, size, 0, 0x26200A /* 32bppARGB */, NULL, &bmp) != 0)
		return NULL;
	for (y = 0; y < size; y++)
		for (x = 0; x < size; x++)
			set_pixel(bmp, x, y, x < m || y < m || x >= size - m || y >= size - m ? 0
				: x == m || y == m || x == size - m - 1 || y == size - m - 1 ? 0xFF606060
				: folder ? 0xFFF0C850 : 0xFFFFFFFF);
	return bmp;
}

int DestroyIcon(void *icon) { return dispose_image && icon && dispose_image(icon) == 0; }
