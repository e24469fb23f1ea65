/*
 * Stand-in for the Windows user32.dll entry point the launcher's project screen calls
 * (001 Project_Management_Form: SendMessage with TVM_SETIMAGELIST / LVM_SETIMAGELIST to attach
 * the shell's system image list to its tree and list views). There is no system image list
 * here (see shell32.c), so the message does nothing and returns 0, as Windows does when no
 * previous image list was attached. Built as libuser32.so beside the programs; Mono finds it
 * for DllImport("user32.dll").
 */
#include <stdint.h>

intptr_t SendMessage(void *hWnd, unsigned int Msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd; (void)Msg; (void)wParam; (void)lParam;
    return 0;
}
