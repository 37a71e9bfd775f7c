/*
 * Stand-in for the Windows console host's user32.dll, for Linux terminals.
 * Not the Windows library: it exports only ShowWindow, the one entry point that Program
 * declares, and does the plain work a terminal allows.
 * src/davy_jones_dice_of_doom.csproj builds it as libuser32.dll.so beside the program.
 */
#include <unistd.h>

#define SW_MAXIMIZE 3

/* SW_MAXIMIZE asks the terminal to maximize its window (xterm's CSI 9;1 t). */
int ShowWindow(void *hWnd, int nCmdShow)
{
    (void)hWnd;
    if (nCmdShow == SW_MAXIMIZE)
        (void)!write(STDOUT_FILENO, "\033[9;1t", 6);
    return 1;
}
