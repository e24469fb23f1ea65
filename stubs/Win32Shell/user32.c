/*
 * Stand-in for the Windows user32.dll entry points the programs call: SendMessage of the
 * launcher's project screen (001 Project_Management_Form: TVM_SETIMAGELIST / LVM_SETIMAGELIST to
 * attach the shell's system image list to its tree and list views) and ShowScrollBar of the
 * installation drawing's list views (005 FormMain). There is no system image list here (see
 * shell32.c), so the message does nothing and returns 0, as Windows does when no previous image
 * list was attached. Mono's list views draw their scroll bars themselves and have no native bar
 * behind the handle, so ShowScrollBar has nothing to show or hide and reports success. Built as libuser32.so beside the programs; Mono finds it
 * for DllImport("user32.dll").
 */
#include <stdint.h>

intptr_t SendMessage(void *hWnd, unsigned int Msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd; (void)Msg; (void)wParam; (void)lParam;
    return 0;
}

int ShowScrollBar(void *hWnd, int wBar, int bShow)
{
    (void)hWnd; (void)wBar; (void)bShow;
    return 1;
}
