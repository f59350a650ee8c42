/* Stands in for wtsapi32.dll under Mono: PopupBase registers each popup for session-change
   notices. No terminal sessions change here, so registering succeeds and nothing is ever sent. */
typedef int BOOL;

BOOL WTSRegisterSessionNotification(void *hwnd, unsigned flags) { return 1; }
BOOL WTSUnRegisterSessionNotification(void *hwnd) { return 1; }
