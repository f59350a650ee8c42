/* Stands in for urlmon.dll under Mono: the session user agent that PageScreen1215 (YearAlbum,
   TorneBex) reads and extends. The value is kept for the process, as urlmon keeps it per session.
   Strings are UTF-8 (CharSet.Ansi under Mono). */
#include <stdio.h>
#include <string.h>

enum { URLMON_OPTION_USERAGENT = 0x10000001 };
#define S_OK 0
#define E_INVALIDARG ((int)0x80070057)
#define E_OUTOFMEMORY ((int)0x8007000E)

static char agent[2048] = "Mozilla/5.0 (X11; Linux x86_64)";

int UrlMkGetSessionOption(unsigned option, char *buf, unsigned size, unsigned *length, unsigned reserved)
{
    size_t n = strlen(agent) + 1;
    if (option != URLMON_OPTION_USERAGENT) return E_INVALIDARG;
    *length = n;
    if (!buf || size < n) return E_OUTOFMEMORY;
    memcpy(buf, agent, n);
    return S_OK;
}

int UrlMkSetSessionOption(unsigned option, const char *value, unsigned length, unsigned reserved)
{
    if (option != URLMON_OPTION_USERAGENT || !value || strlen(value) >= sizeof agent) return E_INVALIDARG;
    strcpy(agent, value);
    return S_OK;
}
