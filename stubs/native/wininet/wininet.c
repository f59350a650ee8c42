/* Stands in for wininet.dll under Mono: YearAlbum's CustomWebBrowser4Net clears the WinINet cache
   and session and sets the proxy. There is no WinINet cache here: the group search reports none
   (a search handle with ERROR_NO_MORE_ITEMS, which the caller reads as "cache in its first state"),
   and options are accepted. Mono reads errno as the last Win32 error (SetLastError = true). */
#include <errno.h>

enum { ERROR_NO_MORE_ITEMS = 259 };
static char search;

void *FindFirstUrlCacheGroup(int flags, int filter, void *cond, int condsize, long long *group, void *reserved)
{
    *group = 0;
    errno = ERROR_NO_MORE_ITEMS;
    return &search;
}

int InternetSetOption(void *internet, int option, void *buffer, int length)
{
    errno = 0;
    return 1;
}
