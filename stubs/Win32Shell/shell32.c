/*
 * Stand-in for the Windows shell32.dll entry point the launcher's project screen calls
 * (001 Project_Management_Form: SHGetFileInfo for the system icon index and type name of drives,
 * folders and files). There is no Windows shell here, so every call reports "no information":
 * the SHFILEINFO buffer is cleared (icon 0, empty names) and 0 is returned, which the caller
 * takes as "not found". Built as libshell32.so beside the programs; Mono finds it for
 * DllImport("shell32.dll").
 */
#include <string.h>
#include <stdint.h>

intptr_t SHGetFileInfo(const void *pszPath, unsigned int dwFileAttributes, void *psfi,
                       unsigned int cbFileInfo, unsigned int uFlags)
{
    (void)pszPath; (void)dwFileAttributes; (void)uFlags;
    if (psfi != 0)
        memset(psfi, 0, cbFileInfo);
    return 0;
}
