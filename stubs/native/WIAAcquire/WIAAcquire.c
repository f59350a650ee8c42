/* Stands in for WIAAcquire.dll (the camera-roll reader of an iPhone over WIA) under Mono, for
   ServiceApp.Common's WIAAcquireWrapper: one device, connected while the folder named by YA_IPHONE
   exists, whose items are that folder's .jpg files in name order, each with its name, size, pixel
   size and shooting date (EXIF DateTimeOriginal, else DateTime, else the file's time). Items are
   enumerated one at a time, then the end of items is answered; a transfer copies the file with its
   time. Strings arrive as UTF-8 (CharSet.Ansi under Mono). Built by Native.targets. */
#define _GNU_SOURCE
#include <dirent.h>
#include <fcntl.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define WIA_ACQUIRE_SUCCESS 0
#define WIA_ACQUIRE_INVALID_PARAM -1001
#define WIA_ACQUIRE_BAD_HANDLE -1002
#define WIA_ACQUIRE_FILE_ERROR -1005
#define WIA_ACQUIRE_ITEM_EMPTY -1012

typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;

typedef struct
{
    char deviceName[256];
    char deviceDescription[256];
    char firmwareVersion[256];
    int picturesTaken;
} WIADeviceInfo;

typedef struct
{
    int itemType;
    char itemFullName[256];
    char itemName[256];
    int itemHeight;
    int itemWidth;
    uint32_t itemSize;
    SYSTEMTIME itemShootDate;
} WIAItemInfo;

typedef struct { char path[PATH_MAX]; } Item;
typedef struct { char folder[PATH_MAX]; Item *items; int count, next; } Device;

static int is_jpg(const struct dirent *e)
{
    size_t n = strlen(e->d_name);
    return e->d_type != DT_DIR && n > 4 && strcasecmp(e->d_name + n - 4, ".jpg") == 0;
}

int WIAAcquire_Initialize(void) { return WIA_ACQUIRE_SUCCESS; }
void WIAAcquire_Finalize(void) { }

int WIAAcquire_IsWIADeviceConnect(int *count)
{
    struct stat st;
    const char *dir = getenv("YA_IPHONE");
    *count = dir && stat(dir, &st) == 0 && S_ISDIR(st.st_mode) ? 1 : 0;
    return WIA_ACQUIRE_SUCCESS;
}

void *WIAAcquire_GetWIADevice(int deviceID)
{
    int count;
    struct dirent **list;
    WIAAcquire_IsWIADeviceConnect(&count);
    if (deviceID < 1 || deviceID > count) return NULL;
    Device *d = calloc(1, sizeof *d);
    snprintf(d->folder, sizeof d->folder, "%s", getenv("YA_IPHONE"));
    int n = scandir(d->folder, &list, is_jpg, alphasort);
    d->items = calloc(n > 0 ? n : 1, sizeof *d->items);
    for (int i = 0; i < n; i++) {
        snprintf(d->items[d->count++].path, PATH_MAX, "%s/%s", d->folder, list[i]->d_name);
        free(list[i]);
    }
    if (n >= 0) free(list);
    return d;
}

int WIAAcquire_ReleaseWIADevice(Device *d)
{
    if (!d) return WIA_ACQUIRE_BAD_HANDLE;
    free(d->items);
    free(d);
    return WIA_ACQUIRE_SUCCESS;
}

int WIAAcquire_GetWIADeviceProperty(Device *d, WIADeviceInfo *info)
{
    if (!d || !info) return d ? WIA_ACQUIRE_INVALID_PARAM : WIA_ACQUIRE_BAD_HANDLE;
    memset(info, 0, sizeof *info);
    snprintf(info->deviceName, sizeof info->deviceName, "iPhone");
    snprintf(info->deviceDescription, sizeof info->deviceDescription, "%s", d->folder);
    info->picturesTaken = d->count;
    return WIA_ACQUIRE_SUCCESS;
}

/* The next item of the device; after the last one no handle and the end of items. */
int WIAAcquire_EnumWIADeviceItem(Device *d, Item **item)
{
    if (!d || !item) return d ? WIA_ACQUIRE_INVALID_PARAM : WIA_ACQUIRE_BAD_HANDLE;
    *item = d->next < d->count ? &d->items[d->next++] : NULL;
    return *item ? WIA_ACQUIRE_SUCCESS : WIA_ACQUIRE_ITEM_EMPTY;
}

/* Items belong to their device and go with it. */
int WIAAcquire_ReleaseWIADeviceItem(Item *item) { return item ? WIA_ACQUIRE_SUCCESS : WIA_ACQUIRE_BAD_HANDLE; }

static unsigned get16(const unsigned char *p, int le) { return le ? p[0] | p[1] << 8 : p[0] << 8 | p[1]; }
static unsigned get32(const unsigned char *p, int le) { return le ? get16(p, 1) | get16(p + 2, 1) << 16 : get16(p, 0) << 16 | get16(p + 2, 0); }

/* The ASCII value of tag in the IFD at off of the TIFF data t (n bytes), or the IFD it points to. */
static const char *ifd_find(const unsigned char *t, size_t n, size_t off, unsigned tag, int le, size_t *ifd)
{
    if (off + 2 > n) return NULL;
    for (unsigned i = 0, c = get16(t + off, le); i < c && off + 2 + 12 * i + 12 <= n; i++) {
        const unsigned char *e = t + off + 2 + 12 * i;
        size_t v = get32(e + 8, le);
        if (get16(e, le) != tag) continue;
        if (ifd) { *ifd = v; return ""; }
        return get32(e + 4, le) >= 19 && v + 19 <= n ? (const char *)t + v : NULL;
    }
    return NULL;
}

/* Pixel size from the JPEG frame header, shooting date from the EXIF block. */
static void read_jpeg(const char *path, WIAItemInfo *info, struct tm *date)
{
    FILE *f = fopen(path, "rb");
    unsigned char h[4], *s;
    if (!f || fread(h, 1, 2, f) != 2 || h[0] != 0xff || h[1] != 0xd8) { if (f) fclose(f); return; }
    while (fread(h, 1, 4, f) == 4 && h[0] == 0xff && h[1] != 0xda) {
        size_t len = get16(h + 2, 0) - 2;
        if (!(s = malloc(len + 1)) || fread(s, 1, len, f) != len) { free(s); break; }
        if (h[1] >= 0xc0 && h[1] <= 0xcf && h[1] != 0xc4 && h[1] != 0xc8 && h[1] != 0xcc && len >= 5) {
            info->itemHeight = get16(s + 1, 0);
            info->itemWidth = get16(s + 3, 0);
        }
        if (h[1] == 0xe1 && len > 14 && memcmp(s, "Exif\0\0", 6) == 0) {
            const unsigned char *t = s + 6;
            size_t n = len - 6, exif = 0;
            int le = t[0] == 'I';
            const char *v = ifd_find(t, n, get32(t + 4, le), 0x8769, le, &exif) ? ifd_find(t, n, exif, 0x9003, le, NULL) : NULL;
            if (!v) v = ifd_find(t, n, get32(t + 4, le), 0x0132, le, NULL);
            struct tm tm = { 0 };
            if (v && sscanf(v, "%4d:%2d:%2d %2d:%2d:%2d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday, &tm.tm_hour, &tm.tm_min, &tm.tm_sec) == 6) {
                tm.tm_year -= 1900, tm.tm_mon -= 1, tm.tm_isdst = -1;
                mktime(&tm);
                *date = tm;
            }
        }
        free(s);
    }
    fclose(f);
}

int WIAAcquire_GetWIADeviceItemProperty(Item *item, WIAItemInfo *info)
{
    struct stat st;
    if (!item || !info) return item ? WIA_ACQUIRE_INVALID_PARAM : WIA_ACQUIRE_BAD_HANDLE;
    if (stat(item->path, &st) != 0) return WIA_ACQUIRE_FILE_ERROR;
    memset(info, 0, sizeof *info);
    snprintf(info->itemFullName, sizeof info->itemFullName, "%s", item->path);
    snprintf(info->itemName, sizeof info->itemName, "%s", strrchr(item->path, '/') + 1);
    info->itemSize = (uint32_t)st.st_size;
    struct tm date;
    localtime_r(&st.st_mtime, &date);
    read_jpeg(item->path, info, &date);
    info->itemShootDate = (SYSTEMTIME){ date.tm_year + 1900, date.tm_mon + 1, date.tm_wday, date.tm_mday, date.tm_hour, date.tm_min, date.tm_sec, 0 };
    return WIA_ACQUIRE_SUCCESS;
}

/* Copies the item's file to folderPath/saveName, keeping the file's time (the date of an item
   without EXIF). */
int WIAAcquire_TransferWIADeviceItem(Item *item, const char *folderPath, const char *saveName)
{
    char to[PATH_MAX], buf[65536];
    size_t n;
    struct stat st;
    if (!item) return WIA_ACQUIRE_BAD_HANDLE;
    if (!folderPath || !saveName) return WIA_ACQUIRE_INVALID_PARAM;
    snprintf(to, sizeof to, "%s/%s", folderPath, saveName);
    FILE *in = fopen(item->path, "rb"), *out = in ? fopen(to, "wb") : NULL;
    int ok = in && out;
    while (ok && (n = fread(buf, 1, sizeof buf, in)) > 0) ok = fwrite(buf, 1, n, out) == n;
    ok = ok && !ferror(in);
    if (ok && fflush(out) == 0 && fstat(fileno(in), &st) == 0) futimens(fileno(out), (struct timespec[]){ st.st_atim, st.st_mtim });
    if (out && fclose(out) != 0) ok = 0;
    if (in) fclose(in);
    return ok ? WIA_ACQUIRE_SUCCESS : WIA_ACQUIRE_FILE_ERROR;
}
