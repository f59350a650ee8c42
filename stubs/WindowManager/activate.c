/* Stands in for the window manager's window activation on a bare X server (Xvfb): Mono's Windows
 * Forms asks for activation with the EWMH client message _NET_ACTIVE_WINDOW and raises
 * Form.Activated only when the root window's _NET_ACTIVE_WINDOW property names the window. This
 * answers each such message by setting that property and the input focus. Nothing else of a window
 * manager (no decoration, placement or stacking).
 * Build: gcc -o activate activate.c -lX11; run in the X session before the program (start-tornebex.sh). */
#include <X11/Xlib.h>
#include <X11/Xatom.h>

static int ignore_error(Display *display, XErrorEvent *error)
{
    return 0;
}

int main(void)
{
    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
    {
        return 1;
    }
    XSetErrorHandler(ignore_error);
    Window root = DefaultRootWindow(display);
    Atom active = XInternAtom(display, "_NET_ACTIVE_WINDOW", False);
    XChangeProperty(display, root, XInternAtom(display, "_NET_SUPPORTED", False), XA_ATOM, 32,
                    PropModeReplace, (unsigned char *)&active, 1);
    XSelectInput(display, root, SubstructureNotifyMask);
    for (;;)
    {
        XEvent event;
        XNextEvent(display, &event);
        if (event.type == ClientMessage && event.xclient.message_type == active)
        {
            Window window = event.xclient.window;
            XChangeProperty(display, root, active, XA_WINDOW, 32, PropModeReplace, (unsigned char *)&window, 1);
            XSetInputFocus(display, window, RevertToPointerRoot, CurrentTime);
            XFlush(display);
        }
    }
}
