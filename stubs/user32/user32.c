/* Stand-in fuer user32.dll (die Bildschirm-API von Windows) unter Mono/X11: EnumDisplayMonitors und
   GetMonitorInfo lesen die Bildschirme des X-Servers (Xinerama, sonst der eine Standardbildschirm). */
#include <stdint.h>
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/extensions/Xinerama.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int cbSize; RECT rcMonitor; RECT rcWork; unsigned int dwFlags; } MONITORINFO;
typedef int (*MONITORENUMPROC)(void *hMonitor, void *hdc, RECT *rect, void *data);

/* Rechtecke aller Bildschirme, Anzahl als Rueckgabe; der Aufrufer gibt *rects frei */
static int readScreens(RECT **rects)
{
    Display *display = XOpenDisplay(NULL);
    int count = 0, i;
    *rects = NULL;
    if (display == NULL) return 0;
    XineramaScreenInfo *info = XineramaIsActive(display) ? XineramaQueryScreens(display, &count) : NULL;
    if (info == NULL) count = 1;
    *rects = calloc(count, sizeof(RECT));
    for (i = 0; i < count; i++) {
        if (info != NULL) {
            (*rects)[i].left = info[i].x_org;
            (*rects)[i].top = info[i].y_org;
            (*rects)[i].right = info[i].x_org + info[i].width;
            (*rects)[i].bottom = info[i].y_org + info[i].height;
        } else {
            (*rects)[i].right = DisplayWidth(display, DefaultScreen(display));
            (*rects)[i].bottom = DisplayHeight(display, DefaultScreen(display));
        }
    }
    if (info != NULL) XFree(info);
    XCloseDisplay(display);
    return count;
}

/* hMonitor ist die Nummer des Bildschirms plus 1 */
int EnumDisplayMonitors(void *hdc, void *clip, MONITORENUMPROC callback, void *data)
{
    RECT *rects;
    int count = readScreens(&rects), i;
    for (i = 0; i < count; i++) {
        if (!callback((void *)(intptr_t)(i + 1), hdc, &rects[i], data)) break;
    }
    free(rects);
    return count > 0;
}

int GetMonitorInfo(void *hMonitor, MONITORINFO *info)
{
    RECT *rects;
    int count = readScreens(&rects), index = (int)(intptr_t)hMonitor - 1;
    int found = index >= 0 && index < count;
    if (found) {
        info->rcMonitor = rects[index];
        info->rcWork = rects[index];
        info->dwFlags = index == 0 ? 1 : 0;
    }
    free(rects);
    return found;
}
