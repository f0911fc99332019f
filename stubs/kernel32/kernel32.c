/*
 * Stand-in for Windows' kernel32, for running the service under Mono on Linux.
 * Only GetPrivateProfileStringW, the one call NativeMethods.cs makes ("kernel32", CharSet.Unicode):
 * reads an ini file (UTF-8 text, '\' in the path taken as '/') and copies the value of a key of a
 * [section], section and key compared ignoring case and surrounding spaces, or def when the file,
 * section or key is missing.
 * Build: gcc -shared -fPIC -o libkernel32.so kernel32.c
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* UTF-16 (with surrogate pairs) to a newly allocated UTF-8 string. */
static char *utf16_to_utf8(const uint16_t *s)
{
    size_t len = 0;
    while (s && s[len]) len++;
    char *out = malloc(len * 3 + 1), *o = out;
    for (size_t i = 0; i < len; i++)
    {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < len && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        }
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = 0xC0 | (c >> 6); *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | (c >> 12); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | (c >> 18); *o++ = 0x80 | ((c >> 12) & 0x3F); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = '\0';
    return out;
}

/* UTF-8 into a UTF-16 buffer of size units: at most size-1 units and a terminator; returns the count. */
static uint32_t utf8_to_utf16(const char *s, uint16_t *buf, uint32_t size)
{
    uint32_t n = 0;
    const unsigned char *p = (const unsigned char *)s;
    if (size == 0) return 0;
    while (*p && n + 1 < size)
    {
        uint32_t c = *p++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra) c &= 0x3F >> extra;
        for (; extra > 0 && (*p & 0xC0) == 0x80; extra--) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000)
        {
            if (n + 2 >= size) break;
            c -= 0x10000;
            buf[n++] = 0xD800 + (c >> 10);
            c = 0xDC00 + (c & 0x3FF);
        }
        buf[n++] = (uint16_t)c;
    }
    buf[n] = 0;
    return n;
}

/* Cuts the spaces on both ends of s in place. */
static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

/* The value of key in [section] of the file, newly allocated, or NULL when any of them is missing. */
static char *find_value(const char *path, const char *section, const char *key)
{
    FILE *f = fopen(path, "r");
    if (!f) return NULL;
    char line[4096], *found = NULL;
    int in_section = 0;
    while (!found && fgets(line, sizeof line, f))
    {
        char *t = trim(line);
        if (*t == '[')
        {
            char *end = strchr(t, ']');
            if (end) *end = '\0';
            in_section = strcasecmp(trim(t + 1), section) == 0;
        }
        else if (in_section)
        {
            char *eq = strchr(t, '=');
            if (!eq) continue;
            *eq = '\0';
            if (strcasecmp(trim(t), key) == 0) found = strdup(trim(eq + 1));
        }
    }
    fclose(f);
    return found;
}

uint32_t GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *def,
                                  uint16_t *retVal, uint32_t size, const uint16_t *filePath)
{
    char *path = utf16_to_utf8(filePath), *sec = utf16_to_utf8(section), *k = utf16_to_utf8(key);
    for (char *c = path; *c; c++)
    {
        if (*c == '\\') *c = '/';
    }
    char *value = find_value(path, trim(sec), trim(k));
    char *fallback = utf16_to_utf8(def);
    uint32_t n = utf8_to_utf16(value ? value : fallback, retVal, size);
    free(fallback);
    free(value);
    free(k);
    free(sec);
    free(path);
    return n;
}
