/* Stand-in for the host's tcxmlini.dll on Linux: tcGetMyDocsPathEx, the call 004's TCBridge makes
   for the user's documents folder. It answers $XDG_DOCUMENTS_DIR, or else $HOME/Documents, as a
   BSTR (a 4-byte byte count, the UTF-16 text and a 0), which Marshal.PtrToStringBSTR reads. The
   caller never frees it, so it lives in a static buffer. Built into libtcxmlini.so by
   stubs/NativeStub.targets; Mono finds it through the dllmap in
   004_NetRubyScripting/TCBridge.dll.config. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

static struct { uint32_t bytes; uint16_t text[4096]; } bstr;

uint16_t *tcGetMyDocsPathEx(void)
{
    char path[4096];
    const char *docs = getenv("XDG_DOCUMENTS_DIR"), *home = getenv("HOME");
    snprintf(path, sizeof path, docs ? "%s" : "%s/Documents", docs ? docs : home ? home : "");
    /* UTF-8 to UTF-16 */
    const unsigned char *p = (const unsigned char *)path;
    int n = 0;
    while (*p && n < 4093) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            bstr.text[n++] = 0xD800 + (c >> 10);
            bstr.text[n++] = 0xDC00 + (c & 0x3FF);
        } else bstr.text[n++] = (uint16_t)c;
    }
    bstr.text[n] = 0;
    bstr.bytes = n * 2;
    return bstr.text;
}
