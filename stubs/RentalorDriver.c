/*
 * Stand-in for Rentalor's native multi-mouse driver (RentalorDriver.dll), which cannot be had
 * here. It exports every function that Rentalor.UI's ControlInterface imports, keeps one
 * MOUSEINFO per device and hands out its address, and appends one line per call to the native
 * log (LocalApplicationData/Rentalor/native.log) that IncidentLog.GetNativeLogText reads.
 * It moves no real cursor. Build: gcc -shared -fPIC -o bin/libRentalorDriver.so stubs/RentalorDriver.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <stdarg.h>
#include <string.h>
#include <sys/stat.h>

#define MAX_DEVICES 16

typedef struct { int x; int y; } MOUSEINFO;
typedef struct { int a; int b; } PAIR;
typedef struct { int x; int y; int width; int height; } RECT;

static MOUSEINFO devices[MAX_DEVICES];

static void log_call(const char *format, ...)
{
    char path[4096];
    const char *data = getenv("XDG_DATA_HOME");
    if (data && *data) {
        snprintf(path, sizeof path, "%s/Rentalor", data);
    } else {
        snprintf(path, sizeof path, "%s/.local/share/Rentalor", getenv("HOME"));
    }
    mkdir(path, 0755);
    snprintf(path + strlen(path), sizeof path - strlen(path), "/native.log");
    FILE *log = fopen(path, "a");
    if (!log) {
        return;
    }
    va_list args;
    va_start(args, format);
    vfprintf(log, format, args);
    va_end(args);
    fputc('\n', log);
    fclose(log);
}

MOUSEINFO *GetMouseInfo(int device)
{
    log_call("GetMouseInfo(%d)", device);
    return device >= 0 && device < MAX_DEVICES ? &devices[device] : NULL;
}

void SetMouseCursorWindow(int device, void *window) { log_call("SetMouseCursorWindow(%d, %p)", device, window); }
void SetMouseHoldToRightClick(int device, int on) { log_call("SetMouseHoldToRightClick(%d, %d)", device, on); }
void SetMouseHoldToRightClickTime(int device, unsigned ms) { log_call("SetMouseHoldToRightClickTime(%d, %u)", device, ms); }
void SetMouseDoubleClickSize(int device, PAIR size) { log_call("SetMouseDoubleClickSize(%d, %d, %d)", device, size.a, size.b); }
void SetMouseDoubleClickTimeout(int device, int ms) { log_call("SetMouseDoubleClickTimeout(%d, %d)", device, ms); }
void SetMouseDisableDesktopInteractions(int device, int on) { log_call("SetMouseDisableDesktopInteractions(%d, %d)", device, on); }
void SetMouseCursorOffset(int device, PAIR offset) { log_call("SetMouseCursorOffset(%d, %d, %d)", device, offset.a, offset.b); }
void SetKeyboardLayout(int device, const char *layout) { log_call("SetKeyboardLayout(%d, %s)", device, layout ? layout : "(null)"); }
void SetMouseClickLock(int device, int on) { log_call("SetMouseClickLock(%d, %d)", device, on); }
void SetMouseAcceleration(int device, int on) { log_call("SetMouseAcceleration(%d, %d)", device, on); }
void SetKeyboardDisableSystemHotkeys(int device, int on) { log_call("SetKeyboardDisableSystemHotkeys(%d, %d)", device, on); }
void SetMouseDisableClicks(int device, int on) { log_call("SetMouseDisableClicks(%d, %d)", device, on); }
void SetMouseInvertAxisState(int device, int axis, int on) { log_call("SetMouseInvertAxisState(%d, %d, %d)", device, axis, on); }
void SetMouseSwapButtonState(int device, int on) { log_call("SetMouseSwapButtonState(%d, %d)", device, on); }
void SetMouseCursorSpeed(int device, float speed) { log_call("SetMouseCursorSpeed(%d, %g)", device, speed); }
void SetMouseDisplayBounds(int device, RECT r) { log_call("SetMouseDisplayBounds(%d, %d, %d, %d, %d)", device, r.x, r.y, r.width, r.height); }
