/* Stand-in for a memory card reader and a CD/DVD drive: preloaded into mono
 * (LD_PRELOAD=libdrives.so), it shows the folder named by YA_CARD as a removable drive and the
 * folder named by YA_CD as a CD/DVD drive to System.IO.DriveInfo.
 * Mono (6.8) lists the drives from /proc/self/mountinfo, keeping the entries mounted from a /dev
 * device, and takes a drive's type from the filesystem magic that statfs gives for its root, by
 * its own table: iso9660 and udf are CDRom there, but no magic is Removable (usbdevfs is Ram).
 * So each folder gets a mount entry and a magic (FAT for the card, iso9660 for the CD), and the
 * card's type is answered by an internal call registered in place of Mono's drive-type query
 * (what GetDriveType of kernel32 answers for a memory card on Windows); every other path gets
 * Mono's own answer. It is registered raw, so that it runs in the thread state of the call it
 * replaces and Mono's own call can be made from it (an internal call added the plain way runs
 * GC-safe, and Mono on x86_64 aborts when Mono's call enters that state again). Mono takes a
 * drive's size and free space from statvfs: each folder answers the size of its files as its
 * size, all used (no free space), not the host disk's. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <ftw.h>
#include <limits.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/statvfs.h>
#include <sys/vfs.h>
#include <unistd.h>

#define MSDOS_SUPER_MAGIC 0x4d44
#define ISOFS_SUPER_MAGIC 0x9660
#define DRIVE_REMOVABLE 2

static const struct { const char *env, *fstype, *source; long magic; } drives[] = {
    { "YA_CARD", "vfat", "/dev/sdb1", MSDOS_SUPER_MAGIC },
    { "YA_CD", "iso9660", "/dev/sr0", ISOFS_SUPER_MAGIC },
};
#define DRIVES ((int)(sizeof drives / sizeof drives[0]))
#define CARD 0

/* The drive's folder as an absolute path, in buf; NULL when its variable is unset or no folder. */
static const char *folder(int i, char *buf)
{
    const char *p = getenv(drives[i].env);
    return p && *p && realpath(p, buf) ? buf : NULL;
}

/* Whether path is the drive's folder or lies in it. */
static int on_drive(const char *path, int i)
{
    char dir[PATH_MAX];
    size_t len = folder(i, dir) ? strlen(dir) : 0;
    return len && strncmp(path, dir, len) == 0 && (path[len] == 0 || path[len] == '/');
}

/* Mono's drive-type internal call, and the one put in its place. */
static uint32_t (*mono_drive_type)(const uint16_t *, int32_t, void *);

static uint32_t drive_type(const uint16_t *name, int32_t len)
{
    char path[PATH_MAX * 3], error[512] = { 0 };   /* error: a cleared MonoError for Mono's call */
    size_t n = 0;
    for (int32_t i = 0; i < len && n < sizeof path - 4; i++) {
        uint32_t c = name[i];
        if (c >= 0xd800 && c < 0xdc00 && i + 1 < len) c = 0x10000 + ((c - 0xd800) << 10) + (name[++i] - 0xdc00);
        if (c < 0x80) path[n++] = c;
        else if (c < 0x800) path[n++] = 0xc0 | c >> 6, path[n++] = 0x80 | (c & 0x3f);
        else if (c < 0x10000) path[n++] = 0xe0 | c >> 12, path[n++] = 0x80 | (c >> 6 & 0x3f), path[n++] = 0x80 | (c & 0x3f);
        else path[n++] = 0xf0 | c >> 18, path[n++] = 0x80 | (c >> 12 & 0x3f), path[n++] = 0x80 | (c >> 6 & 0x3f), path[n++] = 0x80 | (c & 0x3f);
    }
    path[n] = 0;
    if (n > 1 && path[n - 1] == '/') path[n - 1] = 0;
    return on_drive(path, CARD) ? DRIVE_REMOVABLE : mono_drive_type(name, len, error);
}

/* Registers drive_type for DriveInfo.GetDriveTypeInternal once the runtime has loaded mscorlib
   (called when Mono opens the mount table to list the drives, before it asks any drive's type). */
static void register_drive_type(void)
{
    if (mono_drive_type) return;
    void *(*get_corlib)(void) = dlsym(RTLD_DEFAULT, "mono_get_corlib");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*lookup)(void *) = dlsym(RTLD_DEFAULT, "mono_lookup_internal_call");
    void (*add)(const char *, const void *) = dlsym(RTLD_DEFAULT, "mono_dangerous_add_raw_internal_call");
    void *corlib = get_corlib && class_from_name && method_from_name && lookup && add ? get_corlib() : NULL;
    void *klass = corlib ? class_from_name(corlib, "System.IO", "DriveInfo") : NULL;
    void *method = klass ? method_from_name(klass, "GetDriveTypeInternal", 2) : NULL;
    if (method && (mono_drive_type = lookup(method))) add("System.IO.DriveInfo::GetDriveTypeInternal(char*,int)", drive_type);
}

/* The mount table with one entry added for each drive folder, as a file read from its start. */
static int mount_table(int real_fd, int flags)
{
    int fd = memfd_create("mountinfo", flags & O_CLOEXEC ? MFD_CLOEXEC : 0);
    char buf[PATH_MAX];
    ssize_t n;
    if (fd < 0) return real_fd;
    while ((n = read(real_fd, buf, sizeof buf)) > 0) write(fd, buf, n);
    close(real_fd);
    FILE *f = fdopen(dup(fd), "w");
    for (int i = 0; i < DRIVES; i++) {
        if (!folder(i, buf)) continue;
        fprintf(f, "%d 1 0:%d / ", 9000 + i, 900 + i);
        /* The mount point escaped as the kernel writes it (space, tab, newline, backslash). */
        for (const char *c = buf; *c; c++) {
            if (strchr(" \t\n\\", *c)) fprintf(f, "\\%03o", (unsigned char)*c); else fputc(*c, f);
        }
        fprintf(f, " ro,relatime - %s %s ro\n", drives[i].fstype, drives[i].source);
    }
    fclose(f);
    lseek(fd, 0, SEEK_SET);
    register_drive_type();
    return fd;
}

int open(const char *path, int flags, ...)
{
    static __typeof__(open) *real;
    if (!real) real = (__typeof__(open) *)dlsym(RTLD_NEXT, "open");
    mode_t mode = 0;
    if (flags & (O_CREAT | O_TMPFILE)) { va_list v; va_start(v, flags); mode = va_arg(v, mode_t); va_end(v); }
    int fd = real(path, flags, mode);
    return fd >= 0 && strcmp(path, "/proc/self/mountinfo") == 0 ? mount_table(fd, flags) : fd;
}

int statfs(const char *path, struct statfs *buf)
{
    static __typeof__(statfs) *real;
    if (!real) real = (__typeof__(statfs) *)dlsym(RTLD_NEXT, "statfs");
    int ret = real(path, buf);
    for (int i = 0; ret == 0 && i < DRIVES; i++) {
        if (on_drive(path, i)) buf->f_type = drives[i].magic;
    }
    return ret;
}

/* The bytes of the files nftw has walked. */
static __thread unsigned long long content;

static int add_file(const char *path, const struct stat *st, int flag, struct FTW *ftw)
{
    if (flag == FTW_F) content += st->st_size;
    return 0;
}

int statvfs(const char *path, struct statvfs *buf)
{
    static __typeof__(statvfs) *real;
    if (!real) real = (__typeof__(statvfs) *)dlsym(RTLD_NEXT, "statvfs");
    char dir[PATH_MAX];
    int ret = real(path, buf);
    for (int i = 0; ret == 0 && i < DRIVES; i++) {
        if (!on_drive(path, i) || !folder(i, dir)) continue;
        content = 0;
        nftw(dir, add_file, 16, FTW_PHYS);
        buf->f_blocks = (content + buf->f_frsize - 1) / buf->f_frsize;
        buf->f_bfree = buf->f_bavail = 0;
    }
    return ret;
}
