/* Stand-in for user32.dll's SetParent, which Mono lacks (FrmItNotepad's full screen calls it).
 * The build turns this file into libuser32.so beside the exe with gcc; Mono loads it for
 * "user32.dll". Handles are X windows here: it returns the old parent and changes nothing. */
typedef unsigned long Window;
typedef struct _XDisplay Display;
extern Display *XOpenDisplay(const char *name);
extern int XCloseDisplay(Display *display);
extern int XQueryTree(Display *display, Window window, Window *root, Window *parent, Window **children,
                      unsigned int *count);
extern int XFree(void *data);

static Window parent_of(Display *display, Window window)
{
    Window root, parent = 0, *children = 0;
    unsigned int count;
    if (XQueryTree(display, window, &root, &parent, &children, &count) && children)
        XFree(children);
    return parent;
}

void *SetParent(void *child, void *parent)
{
    Window old = 0;
    Display *display = XOpenDisplay(0);
    if (display) {
        /* A control's handle is its client window, inside its own frame window. */
        old = parent_of(display, parent_of(display, (Window)child));
        XCloseDisplay(display);
    }
    return (void *)old;
}
