/* Stand-in for the Windows DLLs on Linux: the shell32 and ole32 entry points that Leaflet calls,
 * and the shell's COM objects (IShellFolder, IEnumIDList, IShellLinkW/IPersistFile, IImageList) as
 * C vtables, which Mono calls like COM interfaces.
 * The shell namespace is the real file system. An item ID holds one name in UTF-8; an absolute path
 * starts with the item "/" (the computer: the root of the file system), "/net" is the network (no
 * path, holds nothing), and the empty list is the desktop, $HOME/Desktop. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <errno.h>
#include <limits.h>
#include <dirent.h>
#include <sys/stat.h>
#include "win32.h"

#define FOLDER_ICON 3
#define SFGAO_FOLDER 0x20000000u
#define SFGAO_FILESYSANCESTOR 0x10000000u
#define SFGAO_FILESYSTEM 0x40000000u

void *CoTaskMemAlloc(uint32_t size) { return malloc(size); }
void CoTaskMemFree(void *p) { free(p); }

/* UTF-16 (what Mono passes for LPWStr) to UTF-8. */
static void to_utf8(const uint16_t *s, char *out, size_t size)
{
	size_t n = 0;
	for (; *s && n + 5 < size; s++) {
		uint32_t c = *s;
		if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
		if (c < 0x80) out[n++] = c;
		else {
			int more = c < 0x800 ? 1 : c < 0x10000 ? 2 : 3;
			out[n++] = (uint8_t)(0xF0 << (3 - more)) | c >> 6 * more;
			while (more--) out[n++] = 0x80 | (c >> 6 * more & 0x3F);
		}
	}
	out[n] = 0;
}

/* UTF-8 (len bytes) to UTF-16 in a field of size units, always terminated. */
static void to_utf16(const char *s, size_t len, uint16_t *out, size_t size)
{
	const uint8_t *p = (const uint8_t *)s, *e = p + len;
	size_t n = 0;
	while (p < e && n + 2 < size) {
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (more) c &= 0x3F >> more;
		while (more-- && p < e) c = c << 6 | (*p++ & 0x3F);
		if (c >= 0x10000) { out[n++] = 0xD800 + ((c - 0x10000) >> 10); out[n++] = 0xDC00 + (c & 0x3FF); }
		else out[n++] = c;
	}
	out[n] = 0;
}

/* Item ID lists: SHITEMID { uint16 cb; name } ... ending in cb 0, from the COM task allocator. */
typedef struct { uint8_t *p; size_t n; } idlist;

static void add_item(idlist *l, const char *name, size_t len)
{
	uint16_t cb = len + 2;
	l->p = realloc(l->p, l->n + cb + 2);
	memcpy(l->p + l->n, &cb, 2);
	memcpy(l->p + l->n + 2, name, len);
	l->n += cb;
	memset(l->p + l->n, 0, 2);
}

static uint16_t cb_of(const uint8_t *p) { uint16_t cb; memcpy(&cb, p, 2); return cb; }

static void *list_of(const char *path)
{
	idlist l = { calloc(1, 2), 0 };
	const char *e;
	if (*path == '/') add_item(&l, "/", 1);
	for (; *path; path = e) {
		while (*path == '/') path++;
		for (e = path; *e && *e != '/'; e++);
		if (e > path && !(e - path == 1 && *path == '.')) add_item(&l, path, e - path);
	}
	return l.p;
}

static void desktop_dir(char *out) { snprintf(out, PATH_MAX, "%s/Desktop", getenv("HOME") ? getenv("HOME") : ""); }

/* The path of a list taken from base (a folder's path); 0 for the network, which has none. */
static int path_of(const char *base, const uint8_t *p, char *out)
{
	strcpy(out, base);
	for (; cb_of(p); p += cb_of(p)) {
		size_t n = strlen(out);
		if (p[2] == '/') {
			if (cb_of(p) > 3) return 0;
			strcpy(out, "/");
		} else
			snprintf(out + n, PATH_MAX - n, "%s%.*s", strcmp(out, "/") ? "/" : "", cb_of(p) - 2, p + 2);
	}
	return 1;
}

static uint32_t attributes_of(const char *path, const struct stat *st)
{
	const char *name = strrchr(path, '/') + 1, *ext = strrchr(name, '.');
	uint32_t a = S_ISDIR(st->st_mode) ? SFGAO_FOLDER | SFGAO_FILESYSANCESTOR | SFGAO_FILESYSTEM
		: SFGAO_FILESYSTEM | 0x400000 /* SFGAO_STREAM */;
	if (name[0] == '.') a |= 0x80000; /* SFGAO_HIDDEN */
	if (!S_ISDIR(st->st_mode) && ext && !strcasecmp(ext, ".lnk")) a |= 0x10000; /* SFGAO_LINK */
	return a;
}

/* COM objects: a vtable pointer first, then the reference count. */
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct unk { void **vt; long refs; void (*fin)(struct unk *); } unk;

static int32_t notimpl(void) { return E_NOTIMPL; }
static long AddRef(unk *o) { return __sync_add_and_fetch(&o->refs, 1); }
static long Release(unk *o)
{
	long n = __sync_sub_and_fetch(&o->refs, 1);
	if (!n) { if (o->fin) o->fin(o); free(o); }
	return n;
}

static unk *new_obj(size_t size, void **vt, void (*fin)(unk *))
{
	unk *o = calloc(1, size);
	o->vt = vt;
	o->refs = 1;
	o->fin = fin;
	return o;
}

/* IIDs of the form xxxxxxxx-0000-0000-C000-000000000046 (IUnknown is 0). */
static int is_iid(const GUID *g, uint32_t d1)
{
	static const uint8_t tail[8] = { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
	return g->d1 == d1 && !g->d2 && !g->d3 && !memcmp(g->d4, tail, 8);
}

static int32_t answer(unk *o, void *itf, void **pp, int ok)
{
	*pp = ok ? itf : NULL;
	if (ok) AddRef(o);
	return ok ? S_OK : E_NOINTERFACE;
}

/* IEnumIDList over one directory, read as Next asks. */
typedef struct { unk u; DIR *dir; uint32_t flags; char path[PATH_MAX]; } enumerator;

static void enum_fin(unk *o) { if (((enumerator *)o)->dir) closedir(((enumerator *)o)->dir); }
static int32_t enum_qi(unk *o, const GUID *iid, void **pp) { return answer(o, o, pp, is_iid(iid, 0) || is_iid(iid, 0x214F2)); }

static int32_t enum_next(enumerator *e, uint32_t celt, void **rgelt, uint32_t *fetched)
{
	uint32_t n = 0;
	struct dirent *d;
	struct stat st;
	char full[PATH_MAX];
	while (n < celt && e->dir && (d = readdir(e->dir))) {
		if (!strcmp(d->d_name, ".") || !strcmp(d->d_name, "..")) continue;
		if (d->d_name[0] == '.' && !(e->flags & 0x80)) continue; /* SHCONTF_INCLUDEHIDDEN */
		snprintf(full, sizeof full, "%s/%s", e->path, d->d_name);
		if (stat(full, &st) || !(e->flags & (S_ISDIR(st.st_mode) ? 0x20 : 0x40))) continue; /* SHCONTF_FOLDERS, SHCONTF_NONFOLDERS */
		rgelt[n++] = list_of(d->d_name);
	}
	if (fetched) *fetched = n;
	return n == celt ? S_OK : S_FALSE;
}

static void *enum_vt[] = { enum_qi, AddRef, Release, enum_next, notimpl, notimpl, notimpl };

/* IShellFolder of one directory; the path is empty for the network. */
typedef struct { unk u; char path[PATH_MAX]; } folder;
static void *folder_vt[];

static folder *new_folder(const char *path)
{
	folder *f = (folder *)new_obj(sizeof *f, folder_vt, NULL);
	strcpy(f->path, path);
	return f;
}

static int32_t folder_qi(unk *o, const GUID *iid, void **pp) { return answer(o, o, pp, is_iid(iid, 0) || is_iid(iid, 0x214E6)); }

static int32_t folder_parse(folder *f, void *hwnd, void *bc, const uint16_t *name, uint32_t *eaten, void **ppidl, uint32_t *attrs)
{
	char rel[PATH_MAX], full[PATH_MAX];
	struct stat st;
	to_utf8(name, rel, sizeof rel);
	snprintf(full, sizeof full, "%s%s%s", rel[0] == '/' ? "" : f->path, rel[0] == '/' ? "" : "/", rel);
	*ppidl = NULL;
	if (stat(full, &st)) return HR_NOT_FOUND;
	*ppidl = list_of(rel);
	for (*eaten = 0; name[*eaten]; ++*eaten);
	*attrs &= attributes_of(full, &st);
	return S_OK;
}

static int32_t folder_enum(folder *f, void *hwnd, uint32_t flags, void **out)
{
	enumerator *e = (enumerator *)new_obj(sizeof *e, enum_vt, enum_fin);
	strcpy(e->path, f->path);
	e->flags = flags;
	if (f->path[0] && !(e->dir = opendir(f->path))) {
		Release(&e->u);
		*out = NULL;
		return HR_NOT_FOUND;
	}
	*out = e;
	return S_OK;
}

static int32_t folder_bind(folder *f, const uint8_t *pidl, void *bc, const GUID *riid, void **out)
{
	char path[PATH_MAX];
	struct stat st;
	*out = NULL;
	if (!path_of(f->path, pidl, path)) path[0] = 0;
	else if (stat(path, &st)) return HR_NOT_FOUND;
	else if (!S_ISDIR(st.st_mode)) return E_INVALIDARG;
	*out = new_folder(path);
	return S_OK;
}

/* Renames a child; an existing name is refused, as Windows does. */
static int32_t folder_setname(folder *f, void *hwnd, const uint8_t *pidl, const uint16_t *name, uint32_t flags, void **out)
{
	char from[PATH_MAX], to[PATH_MAX], newname[NAME_MAX + 1];
	struct stat st;
	*out = NULL;
	to_utf8(name, newname, sizeof newname);
	if (!newname[0] || strchr(newname, '/') || !path_of(f->path, pidl, from)) return E_INVALIDARG;
	snprintf(to, sizeof to, "%s/%s", f->path, newname);
	if (!lstat(to, &st)) return HR_EXISTS;
	if (rename(from, to)) return errno == ENOENT ? HR_NOT_FOUND : E_FAIL;
	*out = list_of(newname);
	return S_OK;
}

static void *folder_vt[] = { folder_qi, AddRef, Release, folder_parse, folder_enum, folder_bind,
	notimpl, notimpl, notimpl, notimpl, notimpl, notimpl, folder_setname };

int32_t SHGetDesktopFolder(void **ppshf)
{
	char path[PATH_MAX];
	desktop_dir(path);
	*ppshf = new_folder(path);
	return S_OK;
}

/* CSIDL_DESKTOP, CSIDL_PERSONAL ($HOME, as Mono gives it), CSIDL_DRIVES, CSIDL_NETWORK, CSIDL_MYPICTURES. Nothing is created. */
int32_t SHGetSpecialFolderLocation(void *hwnd, int32_t csidl, void **ppidl)
{
	char path[PATH_MAX];
	const char *home = getenv("HOME") ? getenv("HOME") : "";
	switch (csidl) {
	case 0: strcpy(path, ""); break;
	case 5: snprintf(path, sizeof path, "%s", home); break;
	case 17: strcpy(path, "/"); break;
	case 18: { idlist l = { calloc(1, 2), 0 }; add_item(&l, "/net", 4); *ppidl = l.p; return S_OK; }
	case 39: snprintf(path, sizeof path, "%s/Pictures", home); break;
	default: *ppidl = NULL; return E_INVALIDARG;
	}
	*ppidl = list_of(path);
	return S_OK;
}

int SHGetPathFromIDListW(const uint8_t *pidl, uint16_t *out)
{
	char path[PATH_MAX], desktop[PATH_MAX];
	desktop_dir(desktop);
	out[0] = 0;
	if (!path_of(desktop, pidl, path)) return 0;
	to_utf16(path, strlen(path), out, 260);
	return 1;
}

/* The system image list: index FOLDER_ICON is a folder, any other a file. */
typedef struct { unk u; int size; } imagelist;
static const GUID IID_IImageList = { 0x46EB5926, 0x582E, 0x4017, { 0x9F, 0xDF, 0xE8, 0x99, 0x8D, 0xAA, 0x09, 0x50 } };

static int32_t il_qi(unk *o, const GUID *iid, void **pp) { return answer(o, o, pp, is_iid(iid, 0) || !memcmp(iid, &IID_IImageList, sizeof *iid)); }
static int32_t il_geticon(imagelist *il, int32_t i, int32_t flags, void **icon) { return (*icon = make_icon(i == FOLDER_ICON, il->size)) ? S_OK : E_FAIL; }
static int32_t il_size(imagelist *il, int32_t *cx, int32_t *cy) { *cx = *cy = il->size; return S_OK; }

static void *il_vt[] = { il_qi, AddRef, Release, notimpl, notimpl, notimpl, notimpl, notimpl, notimpl, notimpl,
	il_geticon, notimpl, notimpl, notimpl, notimpl, notimpl, il_size };
/* SHIL_LARGE, SHIL_SMALL, SHIL_EXTRALARGE, SHIL_SYSSMALL, SHIL_JUMBO; never freed. */
static imagelist lists[] = { { { il_vt, 1L << 40 }, 32 }, { { il_vt, 1L << 40 }, 16 }, { { il_vt, 1L << 40 }, 48 },
	{ { il_vt, 1L << 40 }, 16 }, { { il_vt, 1L << 40 }, 256 } };

int32_t SHGetImageList(int32_t i, const GUID *riid, void **ppv)
{
	if (i < 0 || i > 4) { *ppv = NULL; return E_INVALIDARG; }
	return il_qi(&lists[i].u, riid, ppv);
}

typedef struct { void *hIcon; int32_t iIcon; uint32_t dwAttributes; uint16_t szDisplayName[260], szTypeName[80]; } SHFILEINFOW;

/* Only called with SHGFI_PIDL. The desktop, the computer and the network have their Windows names. */
intptr_t SHGetFileInfoW(const uint8_t *pidl, uint32_t fileattrs, SHFILEINFOW *sfi, uint32_t size, uint32_t flags)
{
	static const char *names[] = { "デスクトップ", "コンピューター", "ネットワーク" };
	char desktop[PATH_MAX], path[PATH_MAX], type[100] = "システム フォルダー";
	const uint8_t *last = NULL, *p;
	const char *name, *ext;
	size_t len;
	struct stat st;
	int real, virt, isdir = 1;
	uint32_t attrs;
	desktop_dir(desktop);
	real = path_of(desktop, pidl, path);
	for (p = pidl; cb_of(p); p += cb_of(p)) last = p;
	virt = !last ? 0 : last[2] == '/' ? (real ? 1 : 2) : -1;
	if (virt < 0) {
		if (stat(path, &st)) return 0;
		name = (const char *)last + 2;
		len = cb_of(last) - 2;
		attrs = attributes_of(path, &st);
		isdir = S_ISDIR(st.st_mode);
		if (isdir) strcpy(type, "ファイル フォルダー");
		else if ((ext = memrchr(name, '.', len)) && ext > name) {
			int i, n = name + len - ext - 1 < 20 ? name + len - ext - 1 : 20;
			snprintf(type, sizeof type, "%.*s ファイル", n, ext + 1);
			for (i = 0; i < n; i++) type[i] = toupper(type[i]);
		} else strcpy(type, "ファイル");
	} else {
		name = names[virt];
		len = strlen(name);
		attrs = virt == 2 ? SFGAO_FOLDER : virt == 1 ? SFGAO_FOLDER | SFGAO_FILESYSANCESTOR
			: SFGAO_FOLDER | SFGAO_FILESYSANCESTOR | SFGAO_FILESYSTEM;
	}
	memset(sfi, 0, sizeof *sfi);
	if (flags & 0x100) sfi->hIcon = make_icon(isdir, flags & 1 ? 16 : 32); /* SHGFI_ICON, SHGFI_SMALLICON */
	if (flags & 0x4000) sfi->iIcon = isdir ? FOLDER_ICON : 0;              /* SHGFI_SYSICONINDEX */
	if (flags & 0x800) sfi->dwAttributes = attrs;                           /* SHGFI_ATTRIBUTES */
	if (flags & 0x200) to_utf16(name, len, sfi->szDisplayName, 260);        /* SHGFI_DISPLAYNAME */
	if (flags & 0x400) to_utf16(type, strlen(type), sfi->szTypeName, 80);   /* SHGFI_TYPENAME */
	return flags & 0x4000 ? (intptr_t)&lists[flags & 1] : 1;
}

/* ShellLink (IShellLinkW + IPersistFile). A Windows shortcut's target means nothing here, so a
 * loaded link has no ID list. */
typedef struct { unk u; void **persist_vt; } shelllink;
#define LINK_OF(p) ((unk *)((char *)(p) - offsetof(shelllink, persist_vt)))

static int32_t link_qi(unk *o, const GUID *iid, void **pp)
{
	if (is_iid(iid, 0x10B) || is_iid(iid, 0x10C)) return answer(o, &((shelllink *)o)->persist_vt, pp, 1); /* IPersistFile, IPersist */
	return answer(o, o, pp, is_iid(iid, 0) || is_iid(iid, 0x214F9));
}
static int32_t link_getidlist(unk *o, void **ppidl) { *ppidl = NULL; return S_FALSE; }
static int32_t persist_qi(void *p, const GUID *iid, void **pp) { return link_qi(LINK_OF(p), iid, pp); }
static long persist_addref(void *p) { return AddRef(LINK_OF(p)); }
static long persist_release(void *p) { return Release(LINK_OF(p)); }
static int32_t persist_load(void *p, const uint16_t *file, uint32_t mode)
{
	char path[PATH_MAX];
	struct stat st;
	to_utf8(file, path, sizeof path);
	return stat(path, &st) ? HR_NOT_FOUND : S_OK;
}

static void *link_vt[] = { link_qi, AddRef, Release, notimpl, link_getidlist, notimpl, notimpl, notimpl, notimpl, notimpl,
	notimpl, notimpl, notimpl, notimpl, notimpl, notimpl, notimpl, notimpl, notimpl, notimpl, notimpl };
static void *persist_vt[] = { persist_qi, persist_addref, persist_release, notimpl, notimpl, persist_load, notimpl, notimpl, notimpl };

int32_t CoCreateInstance(const GUID *clsid, void *outer, uint32_t ctx, const GUID *riid, void **ppv)
{
	unk *o;
	int32_t hr;
	*ppv = NULL;
	if (!is_iid(clsid, 0x21401)) return 0x80040154; /* REGDB_E_CLASSNOTREG; only CLSID_ShellLink is here */
	o = new_obj(sizeof(shelllink), link_vt, NULL);
	((shelllink *)o)->persist_vt = persist_vt;
	hr = link_qi(o, riid, ppv);
	Release(o);
	return hr;
}
