/* Stand-in for the Windows DLLs on Linux (user32, gdi32, shell32, ole32, uxtheme): what the
 * stand-in's files share. Built into libwin32stub.so and mapped to the DLL names by App.config. */
#include <stdint.h>
#include <stddef.h>

#define S_OK 0
#define S_FALSE 1
#define E_NOTIMPL ((int32_t)0x80004001)
#define E_NOINTERFACE ((int32_t)0x80004002)
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)
#define HR_NOT_FOUND ((int32_t)0x80070002)     /* HRESULT_FROM_WIN32(ERROR_FILE_NOT_FOUND) */
#define HR_EXISTS ((int32_t)0x800700B7)        /* HRESULT_FROM_WIN32(ERROR_ALREADY_EXISTS) */

/* Device context: a window DC has no bitmap; a memory DC draws into the DIB selected into it. */
typedef struct dib { int width, height, bpp, stride, bottomup; uint8_t *bits; } dib;
typedef struct dc { dib *bitmap; } dc;
dc *new_dc(void);

/* An HICON is what libgdiplus takes as one: a GpBitmap. 0 when libgdiplus is not up. */
void *make_icon(int folder, int size);
