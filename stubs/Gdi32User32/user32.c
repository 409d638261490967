/* Stand-in for Windows' user32.dll on Linux: GetSysColor, the one call 003_Xmlsx makes (its User32
   class, for a theme colour that names a system colour). It answers with Windows' default colour
   for each index (COLOR_SCROLLBAR 0 to COLOR_MENUBAR 30) as a COLORREF (0x00BBGGRR), and 0 for any
   other index, as Windows does. Mono finds it through the dllmap in 003_Xmlsx/Xmlsx.dll.config. */
#define RGB(r, g, b) ((unsigned)(r) | ((unsigned)(g) << 8) | ((unsigned)(b) << 16))

static const unsigned colors[] = {
    RGB(200, 200, 200), RGB(0, 0, 0),       RGB(153, 180, 209), RGB(191, 205, 219),
    RGB(240, 240, 240), RGB(255, 255, 255), RGB(100, 100, 100), RGB(0, 0, 0),
    RGB(0, 0, 0),       RGB(0, 0, 0),       RGB(180, 180, 180), RGB(244, 247, 252),
    RGB(171, 171, 171), RGB(0, 120, 215),   RGB(255, 255, 255), RGB(240, 240, 240),
    RGB(160, 160, 160), RGB(109, 109, 109), RGB(0, 0, 0),       RGB(0, 0, 0),
    RGB(255, 255, 255), RGB(105, 105, 105), RGB(227, 227, 227), RGB(0, 0, 0),
    RGB(255, 255, 225), RGB(0, 0, 0),       RGB(0, 102, 204),   RGB(185, 209, 234),
    RGB(215, 228, 242), RGB(0, 120, 215),   RGB(240, 240, 240),
};

unsigned GetSysColor(int index)
{
    return index >= 0 && index < (int)(sizeof colors / sizeof colors[0]) ? colors[index] : 0;
}
