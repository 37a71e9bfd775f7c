/*
 * Stand-in for the Windows console host's kernel32.dll, for Linux terminals.
 * Not the Windows library: it exports only the two entry points that Program declares
 * (SetConsoleTitle, GetConsoleWindow) and does the plain work a terminal allows.
 * src/davy_jones_dice_of_doom.csproj builds it as libkernel32.dll.so beside the program.
 */
#include <stdint.h>
#include <string.h>
#include <unistd.h>

/* Sets the terminal's title with OSC 0 (ESC ] 0 ; title BEL). The title comes as a
 * NUL-terminated UTF-16 string (CharSet.Unicode) and is written out as UTF-8. */
int SetConsoleTitle(const uint16_t *title)
{
    char out[4096];
    size_t n = 4;
    memcpy(out, "\033]0;", n);
    for (const uint16_t *p = title; *p && n < sizeof out - 5; p++) {
        uint32_t c = *p;
        if (c >= 0xD800 && c < 0xDC00 && p[1] >= 0xDC00 && p[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (p[1] - 0xDC00);
            p++;
        }
        if (c < 0x80) {
            out[n++] = (char)c;
        } else if (c < 0x800) {
            out[n++] = (char)(0xC0 | c >> 6);
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[n++] = (char)(0xE0 | c >> 12);
            out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[n++] = (char)(0xF0 | c >> 18);
            out[n++] = (char)(0x80 | (c >> 12 & 0x3F));
            out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n++] = '\a';
    (void)!write(STDOUT_FILENO, out, n);
    return 1;
}

/* A terminal has no window handle to give; this one only has to be non-null. */
void *GetConsoleWindow(void)
{
    static int console_window;
    return &console_window;
}
