/* Stand-in for the Windows DLLs on Linux: the gdi32 entry points that Leaflet calls. DIB sections
 * are real pixel memory and BitBlt copies between the DIBs selected into memory DCs; a window DC
 * (GetDC) has no pixels here, so blits from or to it change nothing. Font families come from
 * fontconfig. */
#include <stdlib.h>
#include <string.h>
#include <fontconfig/fontconfig.h>
#include "win32.h"

/* The 1x1 bitmap that a new memory DC holds until another is selected; it has no pixels. */
static dib stock = { 1, 1, 1, 4, 1, NULL };

dc *new_dc(void) { return calloc(1, sizeof(dc)); }
dc *CreateCompatibleDC(dc *hdc) { dc *d = new_dc(); d->bitmap = &stock; return d; }
int DeleteDC(dc *hdc) { free(hdc); return 1; }

void *SelectObject(dc *hdc, dib *obj)
{
	dib *old = hdc->bitmap;
	if (!obj) return NULL;
	hdc->bitmap = obj;
	return old;
}

int DeleteObject(dib *obj)
{
	if (obj && obj != &stock) { free(obj->bits); free(obj); }
	return obj != NULL;
}

typedef struct { uint32_t biSize; int32_t biWidth, biHeight; uint16_t biPlanes, biBitCount; uint32_t biCompression; } BITMAPINFOHEADER;

dib *CreateDIBSection(dc *hdc, const BITMAPINFOHEADER *bmi, uint32_t usage, void **bits, void *section, uint32_t offset)
{
	dib *b;
	if (bmi->biWidth <= 0 || bmi->biHeight == 0 || (bmi->biBitCount != 24 && bmi->biBitCount != 32))
		return NULL;
	b = malloc(sizeof *b);
	b->width = bmi->biWidth;
	b->height = abs(bmi->biHeight);
	b->bottomup = bmi->biHeight > 0;
	b->bpp = bmi->biBitCount;
	b->stride = (b->width * b->bpp + 31) / 32 * 4;
	*bits = b->bits = calloc(b->height, b->stride);
	return b;
}

static uint8_t *pixel(dib *b, int x, int y) { return b->bits + (b->bottomup ? b->height - 1 - y : y) * b->stride + x * (b->bpp / 8); }

/* Only SRCCOPY is asked for. The rectangle is clipped to both bitmaps. */
int BitBlt(dc *dst, int x, int y, int w, int h, dc *src, int xs, int ys, uint32_t rop)
{
	dib *d = dst->bitmap, *s = src->bitmap;
	int r, i;
	if (!d || !s || !d->bits || !s->bits) return 1;
	if (x < 0) { xs -= x; w += x; x = 0; }
	if (xs < 0) { x -= xs; w += xs; xs = 0; }
	if (y < 0) { ys -= y; h += y; y = 0; }
	if (ys < 0) { y -= ys; h += ys; ys = 0; }
	if (w > d->width - x) w = d->width - x;
	if (w > s->width - xs) w = s->width - xs;
	if (h > d->height - y) h = d->height - y;
	if (h > s->height - ys) h = s->height - ys;
	for (r = 0; r < h; r++) {
		if (d->bpp == s->bpp) {
			memcpy(pixel(d, x, y + r), pixel(s, xs, ys + r), w * (d->bpp / 8));
			continue;
		}
		for (i = 0; i < w; i++) {
			uint8_t *p = pixel(d, x + i, y + r);
			memcpy(p, pixel(s, xs + i, ys + r), 3);
			if (d->bpp == 32) p[3] = 0;
		}
	}
	return 1;
}

/* No metafile is ever handed out here (the clipboard never holds one). */
int DeleteEnhMetaFile(void *hemf) { return hemf != NULL; }
void *CopyEnhMetaFileW(void *hemf, const uint16_t *path) { return NULL; }

/* LOGFONTA / ENUMLOGFONTEXA / NEWTEXTMETRICEXA: Mono on Linux marshals CharSet.Auto as Ansi, in
 * UTF-8, so these are the narrow forms. */
typedef struct {
	int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
	uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
	char lfFaceName[32];
} LOGFONTA;
typedef struct { LOGFONTA elfLogFont; char elfFullName[64], elfStyle[32], elfScript[32]; } ENUMLOGFONTEXA;
typedef struct {
	int32_t tm[11];
	uint8_t tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar, tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
	uint32_t ntmFlags, ntmSizeEM, ntmCellHeight, ntmAvgWidth, fsUsb[4], fsCsb[2];
} NEWTEXTMETRICEXA;
typedef int (*FONTENUMPROC)(const ENUMLOGFONTEXA *, const NEWTEXTMETRICEXA *, uint32_t, intptr_t);

/* Copies UTF-8 text into a fixed field, cut at a character boundary. */
static void put(char *field, size_t size, const FcChar8 *s)
{
	size_t n = strlen((const char *)s);
	if (n >= size) for (n = size - 1; n > 0 && (s[n] & 0xC0) == 0x80; n--);
	memcpy(field, s, n);
	field[n] = 0;
}

/* One call per installed family, with the character set it is mainly for: a CJK one when the
 * family covers that language, else ANSI when it has Latin letters, else SYMBOL. */
int EnumFontFamiliesExA(dc *hdc, const LOGFONTA *lf, FONTENUMPROC proc, intptr_t lparam, uint32_t flags)
{
	static const struct { const char *lang; uint8_t charset; } cjk[] = { { "ja", 128 }, { "ko", 129 }, { "zh-cn", 134 }, { "zh-tw", 136 } };
	FcPattern *pat = FcPatternCreate();
	FcObjectSet *os = FcObjectSetBuild(FC_FAMILY, FC_STYLE, FC_LANG, FC_CHARSET, FC_OUTLINE, NULL);
	FcFontSet *fs = FcFontList(NULL, pat, os);
	FcStrSet *seen = FcStrSetCreate();
	int i, k, ret = 1;
	for (i = 0; fs && i < fs->nfont && ret; i++) {
		FcChar8 *family, *style;
		FcLangSet *langs;
		FcCharSet *chars;
		FcBool outline = FcTrue;
		ENUMLOGFONTEXA elf;
		NEWTEXTMETRICEXA tm;
		if (FcPatternGetString(fs->fonts[i], FC_FAMILY, 0, &family) != FcResultMatch || FcStrSetMember(seen, family))
			continue;
		FcStrSetAdd(seen, family);
		memset(&elf, 0, sizeof elf);
		memset(&tm, 0, sizeof tm);
		elf.elfLogFont.lfWeight = 400;
		elf.elfLogFont.lfCharSet = 2;
		if (FcPatternGetCharSet(fs->fonts[i], FC_CHARSET, 0, &chars) == FcResultMatch && FcCharSetHasChar(chars, 'A'))
			elf.elfLogFont.lfCharSet = 0;
		if (FcPatternGetLangSet(fs->fonts[i], FC_LANG, 0, &langs) == FcResultMatch)
			for (k = 3; k >= 0; k--)
				if (FcLangSetHasLang(langs, (const FcChar8 *)cjk[k].lang) == FcLangEqual)
					elf.elfLogFont.lfCharSet = cjk[k].charset;
		tm.tmCharSet = elf.elfLogFont.lfCharSet;
		put(elf.elfLogFont.lfFaceName, sizeof elf.elfLogFont.lfFaceName, family);
		put(elf.elfFullName, sizeof elf.elfFullName, family);
		if (FcPatternGetString(fs->fonts[i], FC_STYLE, 0, &style) == FcResultMatch)
			put(elf.elfStyle, sizeof elf.elfStyle, style);
		FcPatternGetBool(fs->fonts[i], FC_OUTLINE, 0, &outline);
		ret = proc(&elf, &tm, outline ? 4 /* TRUETYPE_FONTTYPE */ : 1 /* RASTER_FONTTYPE */, lparam);
	}
	FcStrSetDestroy(seen);
	if (fs) FcFontSetDestroy(fs);
	FcObjectSetDestroy(os);
	FcPatternDestroy(pat);
	return ret;
}
