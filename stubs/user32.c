/*
 * Stand-in for the one function of Windows' user32.dll that Rentalor calls, SetWindowPos, so that
 * NativeMethods.SetWindowPos runs under Mono. It changes no window and reports success.
 * Build: gcc -shared -fPIC -o bin/libuser32.so stubs/user32.c
 */
int SetWindowPos(void *window, void *insertAfter, int x, int y, int cx, int cy, unsigned flags)
{
    return 1;
}
