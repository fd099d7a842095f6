/* Stand-in for Windows' user32 (not rebuilt): only the two calls that Form1 makes, so that
   the program runs under Mono where there is no Windows. Built into libuser32.so by src/430.csproj. */

/* Dialog base units of the usual system font: width 8 in the low word, height 16 in the high word. */
int GetDialogBaseUnits(void)
{
    return (16 << 16) | 8;
}

/* Answers 0, as for a message that was not handled: Mono's ListBox draws tabs with its own stops. */
int SendMessage(void *hWnd, int wMsg, int wParam, int *lParam)
{
    return 0;
}
