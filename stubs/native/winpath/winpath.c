/* Stand-in for Windows path handling: preloaded into mono
 * (LD_PRELOAD=libwinpath.so), it turns the '\' separators of Windows paths into '/' in the path
 * arguments of the libc file calls, which Mono 6.8's MONO_IOMAP no longer covers (relative
 * File.Exists, and libgdiplus' own fopen behind Image.FromFile / new Bitmap). */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* The path with '\' made '/', in buf; the path itself when it has no '\' (or is too long). */
static const char *unix_path(const char *p, char *buf)
{
    if (!p || !strchr(p, '\\') || strlen(p) >= PATH_MAX) return p;
    char *d = buf;
    for (; *p; p++) *d++ = *p == '\\' ? '/' : *p;
    *d = 0;
    return buf;
}

#define REAL(name) static __typeof__(name) *real; if (!real) real = (__typeof__(name) *)dlsym(RTLD_NEXT, #name)
#define MODE(f) mode_t m = 0; if ((f) & (O_CREAT | O_TMPFILE)) { va_list v; va_start(v, f); m = va_arg(v, mode_t); va_end(v); }
#define PATH1(ret, name, T) ret name(const char *a, T b) { REAL(name); char x[PATH_MAX]; return real(unix_path(a, x), b); }
#define PATH0(ret, name) ret name(const char *a) { REAL(name); char x[PATH_MAX]; return real(unix_path(a, x)); }

int open(const char *a, int f, ...) { REAL(open); MODE(f); char x[PATH_MAX]; return real(unix_path(a, x), f, m); }
int open64(const char *a, int f, ...) { REAL(open64); MODE(f); char x[PATH_MAX]; return real(unix_path(a, x), f, m); }
int openat(int d, const char *a, int f, ...) { REAL(openat); MODE(f); char x[PATH_MAX]; return real(d, unix_path(a, x), f, m); }
int __open_2(const char *a, int f) { REAL(__open_2); char x[PATH_MAX]; return real(unix_path(a, x), f); }
int __open64_2(const char *a, int f) { REAL(__open64_2); char x[PATH_MAX]; return real(unix_path(a, x), f); }
FILE *fopen(const char *a, const char *m) { REAL(fopen); char x[PATH_MAX]; return real(unix_path(a, x), m); }
FILE *fopen64(const char *a, const char *m) { REAL(fopen64); char x[PATH_MAX]; return real(unix_path(a, x), m); }
PATH1(int, stat, struct stat *)
PATH1(int, lstat, struct stat *)
PATH1(int, stat64, struct stat64 *)
PATH1(int, lstat64, struct stat64 *)
PATH1(int, access, int)
PATH1(int, mkdir, mode_t)
PATH1(int, chmod, mode_t)
PATH1(int, truncate, off_t)
PATH1(char *, realpath, char *)
PATH0(DIR *, opendir)
PATH0(int, rmdir)
PATH0(int, unlink)
PATH0(int, chdir)
int rename(const char *a, const char *b) { REAL(rename); char x[PATH_MAX], y[PATH_MAX]; return real(unix_path(a, x), unix_path(b, y)); }
