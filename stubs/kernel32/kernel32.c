/* Stand-in for kernel32.dll's GetPrivateProfileString (the Windows INI reader), which Linux
   lacks. Built into libkernel32.so by stubs/NativeStub.targets; Mono finds it through the dllmap
   in the calling assembly's .dll.config. Strings come as UTF-16 (CharSet.Unicode); the INI file is read
   as UTF-8; '\' in its path is a separator, as on Windows. Section and key names match without
   regard to ASCII case; a value loses its surrounding blanks and one pair of quotes. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar16;

/* UTF-16 to a new UTF-8 string (NULL gives ""). */
static char *to_utf8(const wchar16 *s)
{
    size_t n = 0, i = 0;
    while (s && s[n]) n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = 0xC0 | (c >> 6); *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | (c >> 12); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | (c >> 18); *o++ = 0x80 | ((c >> 12) & 0x3F); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return out;
}

/* UTF-8 into buf as UTF-16, at most size-1 units and a terminating 0; returns the units copied. */
static int from_utf8(const char *s, wchar16 *buf, int size)
{
    int n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && n < size - 1) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) {
            if (n + 2 > size - 1) break;
            c -= 0x10000;
            buf[n++] = 0xD800 + (c >> 10);
            buf[n++] = 0xDC00 + (c & 0x3FF);
        } else buf[n++] = (wchar16)c;
    }
    buf[n] = 0;
    return n;
}

static char *trim(char *s)
{
    char *e = s + strlen(s);
    while (*s && isspace((unsigned char)*s)) s++;
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

int GetPrivateProfileString(const wchar16 *section, const wchar16 *key, const wchar16 *defaultValue,
                            wchar16 *value, int size, const wchar16 *filePath)
{
    if (size <= 0) return 0;
    char *sec = to_utf8(section), *k = to_utf8(key), *path = to_utf8(filePath), *found = NULL;
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
    FILE *f = fopen(path, "r");
    if (f) {
        char line[4096];
        int inSection = 0, first = 1;
        while (!found && fgets(line, sizeof line, f)) {
            char *l = line;
            if (first && (unsigned char)l[0] == 0xEF && (unsigned char)l[1] == 0xBB && (unsigned char)l[2] == 0xBF) l += 3;
            first = 0;
            l = trim(l);
            if (*l == '[') {
                char *end = strchr(l, ']');
                if (end) *end = 0;
                inSection = strcasecmp(trim(l + 1), sec) == 0;
            } else if (inSection && *l != ';') {
                char *eq = strchr(l, '=');
                if (!eq) continue;
                *eq = 0;
                if (strcasecmp(trim(l), k) != 0) continue;
                char *v = trim(eq + 1);
                size_t len = strlen(v);
                if (len >= 2 && (v[0] == '"' || v[0] == '\'') && v[len - 1] == v[0]) { v[len - 1] = 0; v++; }
                found = strdup(v);
            }
        }
        fclose(f);
    }
    int n = 0;
    if (found) n = from_utf8(found, value, size);
    else {
        while (defaultValue && defaultValue[n] && n < size - 1) { value[n] = defaultValue[n]; n++; }
        value[n] = 0;
    }
    free(sec); free(k); free(path); free(found);
    return n;
}
