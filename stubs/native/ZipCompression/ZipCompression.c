/* Stands in for ZipCompression.dll, the native ZIP library that POCOZip calls: only the entry
   points a job reaches (CreateArchive, AddDirectory, Save, DeleteArchive), zipping with minizip/zlib.
   Built by POCOZip/POCOZip.csproj into libZipCompression.so (needs libminizip-dev). */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <minizip/zip.h>

enum { NOERR = 0, ERR_INVALID_HANDLE = 103, ERR_DIR_MISSING = 203, ERR_FILE_READ = 204,
       ERR_FILE_WRITE = 205, ERR_COMPRESS_ZIP = 301, MAX_ARCHIVES = 64 };

/* One archive: the entries added so far (source path; name in the ZIP, ending in '/' for a folder). */
typedef struct { char **src; char **name; int count; } Archive;
static Archive *archives[MAX_ARCHIVES];

/* UTF-16 string from the managed side (LPWStr) to a new UTF-8 string. */
static char *utf8(const uint16_t *w)
{
    size_t n = 0;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1), *p = s;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return s;
}

static Archive *get(uint32_t handle)
{
    return (handle >= 1 && handle <= MAX_ARCHIVES) ? archives[handle - 1] : NULL;
}

static void add(Archive *a, char *src, char *name)
{
    a->src = realloc(a->src, (a->count + 1) * sizeof(char *));
    a->name = realloc(a->name, (a->count + 1) * sizeof(char *));
    a->src[a->count] = src;
    a->name[a->count++] = name;
}

/* Adds the folder's files and subfolders under the prefix, recursively. */
static void walk(Archive *a, const char *dir, const char *prefix)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    struct stat st;
    if (!d) return;
    while ((e = readdir(d)) != NULL) {
        if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..")) continue;
        char *path = malloc(strlen(dir) + strlen(e->d_name) + 2), *name = malloc(strlen(prefix) + strlen(e->d_name) + 2);
        sprintf(path, "%s/%s", dir, e->d_name);
        sprintf(name, "%s%s", prefix, e->d_name);
        if (stat(path, &st) == 0 && S_ISDIR(st.st_mode)) {
            strcat(name, "/");
            add(a, path, name);
            walk(a, path, name);
        } else {
            add(a, path, name);
        }
    }
    closedir(d);
}

int CreateArchive(uint32_t *handle)
{
    for (int i = 0; i < MAX_ARCHIVES; i++) {
        if (!archives[i]) {
            archives[i] = calloc(1, sizeof(Archive));
            *handle = i + 1;
            return NOERR;
        }
    }
    return ERR_INVALID_HANDLE;
}

int DeleteArchive(uint32_t handle)
{
    Archive *a = get(handle);
    if (!a) return ERR_INVALID_HANDLE;
    for (int i = 0; i < a->count; i++) { free(a->src[i]); free(a->name[i]); }
    free(a->src); free(a->name); free(a);
    archives[handle - 1] = NULL;
    return NOERR;
}

int AddDirectory(uint32_t handle, const uint16_t *dir, uint8_t excludeRoot)
{
    Archive *a = get(handle);
    struct stat st;
    if (!a) return ERR_INVALID_HANDLE;
    char *path = utf8(dir);
    if (stat(path, &st) != 0 || !S_ISDIR(st.st_mode)) { free(path); return ERR_DIR_MISSING; }
    size_t len = strlen(path);
    while (len > 1 && path[len - 1] == '/') path[--len] = 0;
    char *prefix = malloc(len + 2), *base = strrchr(path, '/');
    /* excludeRoot: the folder's children go to the ZIP root, else under the folder's own name. */
    if (excludeRoot) prefix[0] = 0;
    else { sprintf(prefix, "%s/", base ? base + 1 : path); add(a, strdup(path), strdup(prefix)); }
    walk(a, path, prefix);
    free(prefix); free(path);
    return NOERR;
}

int Save(uint32_t handle, const uint16_t *file)
{
    Archive *a = get(handle);
    if (!a) return ERR_INVALID_HANDLE;
    char *path = utf8(file), buf[65536];
    zipFile zf = zipOpen64(path, APPEND_STATUS_CREATE);
    free(path);
    if (!zf) return ERR_FILE_WRITE;
    int ret = NOERR;
    for (int i = 0; i < a->count && ret == NOERR; i++) {
        zip_fileinfo zi;
        struct stat st;
        memset(&zi, 0, sizeof zi);
        st.st_size = 0;
        int isDir = a->name[i][strlen(a->name[i]) - 1] == '/';
        if (stat(a->src[i], &st) == 0) {
            struct tm *t = localtime(&st.st_mtime);
            zi.tmz_date.tm_sec = t->tm_sec; zi.tmz_date.tm_min = t->tm_min; zi.tmz_date.tm_hour = t->tm_hour;
            zi.tmz_date.tm_mday = t->tm_mday; zi.tmz_date.tm_mon = t->tm_mon; zi.tmz_date.tm_year = t->tm_year + 1900;
        }
        FILE *f = isDir ? NULL : fopen(a->src[i], "rb");
        if (!isDir && !f) { ret = ERR_FILE_READ; break; }
        /* Flag bit 11: the entry names are UTF-8. */
        if (zipOpenNewFileInZip4_64(zf, a->name[i], &zi, NULL, 0, NULL, 0, NULL, Z_DEFLATED, Z_DEFAULT_COMPRESSION, 0,
                                    -MAX_WBITS, DEF_MEM_LEVEL, Z_DEFAULT_STRATEGY, NULL, 0, 0, 0x800, st.st_size >= 0xffffffffLL) != ZIP_OK) ret = ERR_COMPRESS_ZIP;
        size_t n;
        while (f && ret == NOERR && (n = fread(buf, 1, sizeof buf, f)) > 0)
            if (zipWriteInFileInZip(zf, buf, (unsigned)n) != ZIP_OK) ret = ERR_COMPRESS_ZIP;
        if (f && ferror(f)) ret = ERR_FILE_READ;
        if (f) fclose(f);
        if (zipCloseFileInZip(zf) != ZIP_OK && ret == NOERR) ret = ERR_COMPRESS_ZIP;
    }
    if (zipClose(zf, NULL) != ZIP_OK && ret == NOERR) ret = ERR_FILE_WRITE;
    return ret;
}
