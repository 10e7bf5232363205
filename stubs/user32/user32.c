/*
 * Stand-in for Windows' user32 on X11: exactly the calls that Captures' Win32 class and
 * GetOneWindow make, done for real with Xlib on this process's own Display. A window handle is an
 * X window id. Mono loads this library for "user32.dll" when it lies on LD_LIBRARY_PATH as
 * libuser32.so. Build:
 *   gcc -shared -fPIC -o libuser32.so user32.c -lX11 -lgdiplus -lpthread
 */
#include <X11/Xlib.h>
#include <pthread.h>
#include <stdint.h>

typedef struct { int x, y; } POINT;
typedef struct { int left, top, right, bottom; } RECT;

#define GWL_EXSTYLE (-20)
#define WS_EX_TRANSPARENT 0x20
#define MAX_STYLES 256

typedef struct { unsigned int version; void *callback; int suppress_thread, suppress_codecs; } StartupInput;
extern int GdiplusStartup(uintptr_t *token, const StartupInput *input, void *output);
extern int GdipCreateFromXDrawable_linux(Drawable d, Display *dpy, void **graphics);
extern int GdipDeleteGraphics(void *graphics);

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int (*old_handler)(Display *, XErrorEvent *);
static int failed;

/* Extended styles kept per window, as SetWindowLong set them. */
static struct { Window w; long style; } styles[MAX_STYLES];
static int style_count;

static int on_error(Display *d, XErrorEvent *e) { failed = 1; return 0; }

/* Takes the lock and the Display (opened on first use); a bad handle then fails the call only. */
static int begin(void)
{
    pthread_mutex_lock(&lock);
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    if (!dpy) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    failed = 0;
    old_handler = XSetErrorHandler(on_error);
    return 1;
}

static int end(void)
{
    XSync(dpy, False);
    XSetErrorHandler(old_handler);
    int ok = !failed;
    pthread_mutex_unlock(&lock);
    return ok;
}

static long *style_of(Window w, int add)
{
    for (int i = 0; i < style_count; i++)
        if (styles[i].w == w)
            return &styles[i].style;
    if (!add || style_count == MAX_STYLES)
        return 0;
    styles[style_count].w = w;
    styles[style_count].style = 0;
    return &styles[style_count++].style;
}

static Window parent_of(Window w)
{
    Window root, parent = 0, *children = 0;
    unsigned int n;
    if (!XQueryTree(dpy, w, &root, &parent, &children, &n))
        return 0;
    if (children)
        XFree(children);
    return parent == root ? 0 : parent;
}

/* True when w or one of its descendants was made WS_EX_TRANSPARENT. A style kept for a window
   that has since been destroyed is no error of the call. */
static int transparent(Window w)
{
    int result = 0, was_failed = failed;
    for (int i = 0; i < style_count && !result; i++)
        if (styles[i].style & WS_EX_TRANSPARENT)
            for (Window m = styles[i].w; m && !result; m = parent_of(m))
                result = m == w;
    failed = was_failed;
    return result;
}

/* The topmost viewable child of w holding (x, y), in w's coordinates, or 0. */
static Window child_at(Window w, int x, int y, int *cx, int *cy)
{
    Window root, parent, *children = 0, found = 0;
    unsigned int n;
    XWindowAttributes a;
    if (!XQueryTree(dpy, w, &root, &parent, &children, &n))
        return 0;
    for (int i = (int)n - 1; i >= 0 && !found; i--) {
        if (!XGetWindowAttributes(dpy, children[i], &a) || a.map_state != IsViewable
            || a.class != InputOutput || transparent(children[i]))
            continue;
        if (x >= a.x && y >= a.y && x < a.x + a.width + 2 * a.border_width
            && y < a.y + a.height + 2 * a.border_width) {
            found = children[i];
            *cx = x - a.x - a.border_width;
            *cy = y - a.y - a.border_width;
        }
    }
    if (children)
        XFree(children);
    return found;
}

void *WindowFromPoint(POINT point)
{
    Window w = 0, next;
    int x = point.x, y = point.y;
    if (!begin())
        return 0;
    next = child_at(DefaultRootWindow(dpy), x, y, &x, &y);
    while (next) {
        w = next;
        next = child_at(w, x, y, &x, &y);
    }
    return end() ? (void *)(uintptr_t)w : 0;
}

void *GetParent(void *hWnd)
{
    if (!begin())
        return 0;
    Window parent = parent_of((Window)(uintptr_t)hWnd);
    return end() ? (void *)(uintptr_t)parent : 0;
}

int GetWindowRect(void *hWnd, RECT *rect)
{
    XWindowAttributes a;
    Window child;
    int x = 0, y = 0;
    if (!begin())
        return 0;
    if (XGetWindowAttributes(dpy, (Window)(uintptr_t)hWnd, &a)
        && XTranslateCoordinates(dpy, (Window)(uintptr_t)hWnd, a.root, 0, 0, &x, &y, &child)) {
        /* Like Windows' frame, the border belongs to the window's rectangle. */
        rect->left = x - a.border_width;
        rect->top = y - a.border_width;
        rect->right = x + a.width + a.border_width;
        rect->bottom = y + a.height + a.border_width;
    }
    return end();
}

int GetWindowLong(void *hWnd, int index)
{
    if (index != GWL_EXSTYLE)
        return 0;
    pthread_mutex_lock(&lock);
    long *style = style_of((Window)(uintptr_t)hWnd, 0);
    int result = style ? (int)*style : 0;
    pthread_mutex_unlock(&lock);
    return result;
}

int SetWindowLong(void *hWnd, int index, int value)
{
    if (index != GWL_EXSTYLE)
        return 0;
    pthread_mutex_lock(&lock);
    long *style = style_of((Window)(uintptr_t)hWnd, 1);
    int previous = 0;
    if (style) {
        previous = (int)*style;
        *style = value;
    }
    pthread_mutex_unlock(&lock);
    return previous;
}

/* A libgdiplus graphics on the window, which Graphics.FromHdc takes as a device context. */
void *GetWindowDC(void *hWnd)
{
    static const StartupInput input = { 1, 0, 0, 0 };
    static int started;
    static uintptr_t token;
    void *graphics = 0;
    if (!begin())
        return 0;
    /* GDI+ makes no graphics before it is started, which System.Drawing may not have done yet. */
    if (!started)
        started = GdiplusStartup(&token, &input, 0) == 0;
    if (GdipCreateFromXDrawable_linux((Drawable)(uintptr_t)hWnd, dpy, &graphics) != 0)
        graphics = 0;
    return end() ? graphics : 0;
}

int ReleaseDC(void *hWnd, void *hDC)
{
    if (!hDC || !begin())
        return 0;
    GdipDeleteGraphics(hDC);
    XFlush(dpy);
    return end();
}

/* Clears the window and its children with exposures, so their owners paint them again. */
static void expose(Window w)
{
    Window root, parent, *children = 0;
    unsigned int n;
    XClearArea(dpy, w, 0, 0, 0, 0, True);
    if (XQueryTree(dpy, w, &root, &parent, &children, &n)) {
        for (unsigned int i = 0; i < n; i++)
            expose(children[i]);
        if (children)
            XFree(children);
    }
}

int InvalidateRect(void *hWnd, void *rect, int erase)
{
    if (!begin())
        return 0;
    expose((Window)(uintptr_t)hWnd);
    XFlush(dpy);
    return end();
}

int UpdateWindow(void *hWnd)
{
    if (!begin())
        return 0;
    XFlush(dpy);
    return end();
}

int RedrawWindow(void *hWnd, void *rect, void *region, unsigned int flags)
{
    return InvalidateRect(hWnd, rect, 1);
}

void *EnableWindow(void *hWnd, int enable) { return 0; }

int SetLayeredWindowAttributes(void *hWnd, int key, unsigned char alpha, int flags) { return 1; }

int ReleaseCapture(void) { return 1; }
