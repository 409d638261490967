/* Stand-in for the host's LangExt.dll on Linux: LoadLangBSTRStringVBNET(module, id, language), the
   call behind 001's CommonLocaliz.TcLoadLangString. It reads LangExt.txt beside this library, one
   string a line: the module name, the id (decimal or 0x hex) and the text, separated by tabs, and
   answers the text as a BSTR allocated with malloc (a 4-byte byte count, the UTF-16 text and a 0),
   which the caller frees with Marshal.FreeBSTR; NULL when the module has no such id. Languages
   are not told apart. Built into libLangExt.so by stubs/NativeStub.targets; Mono finds it through
   the dllmap in 001_ChainTool/ChainTool.dll.config. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

uint16_t *LoadLangBSTRStringVBNET(const uint16_t *module, int id, int language)
{
    Dl_info info;
    char path[4096], name[256], line[4096];
    int n = 0;
    (void)language;
    while (module && module[n] && n < 255) { name[n] = (char)module[n]; n++; }
    name[n] = 0;
    if (!dladdr((void *)LoadLangBSTRStringVBNET, &info) || strlen(info.dli_fname) > sizeof path - 16)
        return NULL;
    strcpy(path, info.dli_fname);
    char *slash = strrchr(path, '/');
    strcpy(slash ? slash + 1 : path, "LangExt.txt");
    FILE *f = fopen(path, "r");
    if (!f)
        return NULL;
    uint16_t *bstr = NULL;
    while (!bstr && fgets(line, sizeof line, f)) {
        char *tab1 = strchr(line, '\t'), *tab2 = tab1 ? strchr(tab1 + 1, '\t') : NULL;
        if (!tab2)
            continue;
        *tab1 = *tab2 = 0;
        if (strcasecmp(line, name) != 0 || strtol(tab1 + 1, NULL, 0) != id)
            continue;
        char *text = tab2 + 1;
        text[strcspn(text, "\r\n")] = 0;
        size_t len = strlen(text);
        uint32_t *block = malloc(4 + 2 * len + 2);
        uint16_t *out = (uint16_t *)(block + 1);
        size_t k = 0;
        for (const unsigned char *p = (const unsigned char *)text; *p; ) {
            uint32_t c = *p++;
            int more = c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
            if (more) c &= 0x3F >> more;
            while (more-- && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
            out[k++] = (uint16_t)c;
        }
        out[k] = 0;
        *block = (uint32_t)(2 * k);
        bstr = out;
    }
    fclose(f);
    return bstr;
}
