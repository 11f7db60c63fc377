/* Stand-in for the two Windows user32.dll entry points the programs call (SetProcessDPIAware in
 * MelmeDor's Program.Main, SendMessage in Weldetec's SearchTextBox). Under Mono on Linux,
 * DllImport("user32.dll") finds this library as libuser32.so beside the exe. Neither call has
 * anything to do here: there is no DPI setting to change and no native edit control to message. */
#include <stdint.h>

int SetProcessDPIAware(void)
{
    return 1;
}

intptr_t SendMessageW(void *hWnd, int msg, intptr_t wp, intptr_t lp)
{
    (void)hWnd; (void)msg; (void)wp; (void)lp;
    return 0;
}

intptr_t SendMessage(void *hWnd, int msg, intptr_t wp, intptr_t lp)
{
    return SendMessageW(hWnd, msg, wp, lp);
}
