/* Stand-in for Windows' gdi32.dll on Linux: GetDeviceCaps, the one call 003_Xmlsx makes (its GDI32
   class; Worksheet.AppendRow reads the desktop's pixels per inch and resolution and never uses
   them). It answers for a plain 96 dpi, 1920 x 1080 desktop, and 0 for any other index, as GDI
   does. Mono finds it through the dllmap in 003_Xmlsx/Xmlsx.dll.config. */
enum { LOGPIXELSX = 88, LOGPIXELSY = 90, DESKTOPVERTRES = 117, DESKTOPHORZRES = 118 };

int GetDeviceCaps(void *hdc, int index)
{
    switch (index) {
    case LOGPIXELSX:
    case LOGPIXELSY:
        return 96;
    case DESKTOPHORZRES:
        return 1920;
    case DESKTOPVERTRES:
        return 1080;
    default:
        return 0;
    }
}
