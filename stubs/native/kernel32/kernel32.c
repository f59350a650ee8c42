/* Stands in for kernel32.dll under Mono: the private-profile (INI file) calls of AlroBex.Core's
   IniFileController and GetCurrentThreadId of ServiceApp.Common's ServiceFormBase. Strings arrive
   as UTF-8 (CharSet.Ansi / Auto under Mono); sizes are in bytes. Built by Native.targets. */
#define _GNU_SOURCE
#include <dirent.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/syscall.h>
#include <unistd.h>

/* A Windows path as a Linux one: '\' becomes '/', and a component that does not exist as written
   takes the name of an entry of its folder that matches it ignoring case. */
static void unix_path(const char *win, char *out)
{
    char *s = strdup(win), *save = NULL, *c;
    size_t len = 0;
    for (c = s; *c; c++) if (*c == '\\') *c = '/';
    out[0] = 0;
    if (s[0] == '/') out[len++] = '/', out[len] = 0;
    for (c = strtok_r(s, "/", &save); c; c = strtok_r(NULL, "/", &save)) {
        size_t dirlen = len;
        if (len && out[len - 1] != '/') out[len++] = '/';
        snprintf(out + len, PATH_MAX - len, "%s", c);
        if (access(out, F_OK) != 0) {
            char dir[PATH_MAX];
            snprintf(dir, sizeof dir, "%.*s", (int)dirlen, dirlen ? out : ".");
            DIR *d = opendir(dir);
            struct dirent *e;
            while (d && (e = readdir(d))) {
                if (strcasecmp(e->d_name, c) == 0) { snprintf(out + len, PATH_MAX - len, "%s", e->d_name); break; }
            }
            if (d) closedir(d);
        }
        len = strlen(out);
    }
    free(s);
}

/* The line without a UTF-8 BOM and surrounding blanks (and line end), in place. */
static char *trim(char *s)
{
    char *e;
    if (strncmp(s, "\xEF\xBB\xBF", 3) == 0) s += 3;
    while (*s == ' ' || *s == '\t') s++;
    e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) e--;
    *e = 0;
    return s;
}

/* Section name of a "[name]" line, or NULL when the line is not a section header. */
static char *section_of(char *t)
{
    char *e;
    if (t[0] != '[' || !(e = strchr(t, ']'))) return NULL;
    *e = 0;
    return trim(t + 1);
}

/* Key of a "key=value" line (value in *val), or NULL when the line holds no '='. */
static char *key_of(char *t, char **val)
{
    char *eq = strchr(t, '=');
    if (!eq || t[0] == ';') return NULL;
    *eq = 0;
    *val = trim(eq + 1);
    return trim(t);
}

uint32_t GetPrivateProfileString(const char *section, const char *key, const char *def,
                                 char *ret, uint32_t size, const char *file)
{
    char path[PATH_MAX], *line = NULL, *found = NULL;
    size_t cap = 0, n;
    int in = 0;
    FILE *f;
    if (!size) return 0;
    unix_path(file, path);
    if (section && key && (f = fopen(path, "r"))) {
        while (!found && getline(&line, &cap, f) > 0) {
            char *t = trim(line), *name, *val;
            if ((name = section_of(t))) in = strcasecmp(name, section) == 0;
            else if (in && (name = key_of(t, &val)) && strcasecmp(name, key) == 0) {
                n = strlen(val);
                if (n >= 2 && (val[0] == '"' || val[0] == '\'') && val[n - 1] == val[0]) val[n - 1] = 0, val++;
                found = strdup(val);
            }
        }
        fclose(f);
    }
    free(line);
    const char *v = found ? found : def ? def : "";
    n = strlen(v);
    if (!found) while (n && v[n - 1] == ' ') n--;
    uint32_t result = n;
    if (n >= size) {
        /* Cut to fit without splitting a UTF-8 character; the caller sees size - 1. */
        n = size - 1;
        while (n && ((unsigned char)v[n] & 0xC0) == 0x80) n--;
        result = size - 1;
    }
    memcpy(ret, v, n);
    ret[n] = 0;
    free(found);
    return result;
}

/* Sets key=value in the section (adding the key or section at its end); a NULL value removes the
   key, a NULL key the whole section. Nonzero on success. */
uint32_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char path[PATH_MAX], *line = NULL, *buf = NULL;
    size_t cap = 0, blen = 0;
    int in = 0, done = 0;
    FILE *f, *out;
    if (!section) return 0;
    unix_path(file, path);
    out = open_memstream(&buf, &blen);
    if ((f = fopen(path, "r"))) {
        while (getline(&line, &cap, f) > 0) {
            char *copy = strdup(line), *t = trim(copy), *name, *val;
            int skip = 0;
            if ((name = section_of(t))) {
                if (in && !done && key && value) fprintf(out, "%s=%s\r\n", key, value), done = 1;
                in = strcasecmp(name, section) == 0;
            } else if (in && key && (name = key_of(t, &val)) && strcasecmp(name, key) == 0) {
                if (value && !done) fprintf(out, "%s=%s\r\n", key, value);
                done = skip = 1;
            }
            free(copy);
            if (skip || (in && !key)) continue;
            fputs(line, out);
            if (line[strlen(line) - 1] != '\n') fputs("\r\n", out);
        }
        fclose(f);
    }
    free(line);
    if (!done && key && value) {
        if (!in) fprintf(out, "[%s]\r\n", section);
        fprintf(out, "%s=%s\r\n", key, value);
    }
    fclose(out);
    if (!(f = fopen(path, "w"))) { free(buf); return 0; }
    fwrite(buf, 1, blen, f);
    free(buf);
    return fclose(f) == 0;
}

int GetCurrentThreadId(void)
{
    return (int)syscall(SYS_gettid);
}
