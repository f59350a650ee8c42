/* Stands in for user32.dll under Mono, for the calls the WinForms code reaches (AlroBex.Utility,
   ServiceApp.Common, YearAlbum, TorneBex). Mono's WinForms keeps no Win32 windows, menus, hooks or
   message queue, so each call answers as Windows does when there is nothing to act on. */
#include <stdint.h>

typedef int BOOL;
typedef void *HANDLE;

enum { SPI_GETSCREENSAVERRUNNING = 114 };
static char desktop, system_menu;   /* their addresses serve as the handles handed out */

void DisableProcessWindowsGhosting(void)
{
}

/* No Win32 message queue: never a message to remove. */
BOOL PeekMessage(void *msg, HANDLE hwnd, unsigned min, unsigned max, unsigned remove)
{
    return 0;
}

/* No Win32 window procedure to deliver to. */
intptr_t SendMessage(HANDLE hwnd, unsigned msg, uintptr_t wparam, intptr_t lparam)
{
    return 0;
}

/* Only the screensaver query is asked: none runs. */
BOOL SystemParametersInfo(unsigned action, unsigned param, void *pv, unsigned winini)
{
    if (action != SPI_GETSCREENSAVERRUNNING || !pv) return 0;
    *(BOOL *)pv = 0;
    return 1;
}

BOOL AnimateWindow(HANDLE hwnd, unsigned msec, unsigned flags)
{
    return 1;
}

/* A hook handle that is never called: no Win32 mouse messages exist to hook. */
int SetWindowsHookEx(int id, void *proc, HANDLE module, int thread)
{
    return 1;
}

BOOL UnhookWindowsHookEx(int hook)
{
    return 1;
}

HANDLE GetDesktopWindow(void)
{
    return &desktop;
}

/* The window menu, or NULL when it is reset (revert), as Windows answers. */
HANDLE GetSystemMenu(HANDLE hwnd, unsigned revert)
{
    return revert ? 0 : &system_menu;
}

BOOL RemoveMenu(HANDLE menu, unsigned position, unsigned flags)
{
    return 1;
}

BOOL DrawMenuBar(HANDLE hwnd)
{
    return 1;
}
