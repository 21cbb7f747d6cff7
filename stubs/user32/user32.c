/* Stand-in for user32.dll's MessageBox and GetForegroundWindow, as CheckUpgrade calls them.
 * Mapped by Mono's dllmap in MeldeBex.exe.config. MessageBox asks its question on the terminal
 * and answers IDYES (6) for "y", IDNO (7) otherwise; end of input means no. */
#include <stdio.h>

#define IDYES 6
#define IDNO 7

void *GetForegroundWindow(void)
{
    return NULL;
}

int MessageBox(int hWnd, const char *text, const char *caption, unsigned int type)
{
    char answer[16];
    printf("[%s] %s (y/n) ", caption, text);
    fflush(stdout);
    if (fgets(answer, sizeof answer, stdin) == NULL)
        return IDNO;
    return (answer[0] == 'y' || answer[0] == 'Y') ? IDYES : IDNO;
}
