/* Stand-in for the Windows INI-file calls of kernel32 on Linux: GetPrivateProfileString, GetPrivateProfileInt and
   WritePrivateProfileString, as Globel declares them. Built into libkernel32.so, which mono loads for
   [DllImport("kernel32")]. On Windows the real kernel32 serves. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Reads the whole file, its Windows name turned into a Linux path in path; empty when it is missing. */
static char *load(const char *file, char *path, size_t *len)
{
    char *c, *buf;
    FILE *f;
    snprintf(path, 4096, "%s", file);
    for (c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    *len = 0;
    f = fopen(path, "rb");
    if (!f)
        return calloc(1, 1);
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    rewind(f);
    buf = malloc(*len + 1);
    *len = fread(buf, 1, *len, f);
    buf[*len] = 0;
    fclose(f);
    return buf;
}

static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s))
        (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1]))
        (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    trim(&s, &e);
    return (size_t)(e - s) == strlen(name) && strncasecmp(s, name, e - s) == 0;
}

/* Finds key in [section]. Found: returns 1, its trimmed value in *val..*end and the start of its line in *at.
   Else returns 0 with *at where a line for the key goes at the end of the section, NULL when the section is missing. */
static int find(const char *buf, const char *section, const char *key, const char **val, const char **end, const char **at)
{
    const char *p = buf, *e, *next, *s, *c;
    int in = 0;
    *at = NULL;
    for (; *p; p = next)
    {
        e = strchr(p, '\n');
        next = e ? e + 1 : p + strlen(p);
        s = p;
        e = next;
        trim(&s, &e);
        if (s < e && *s == '[')
        {
            c = memchr(s, ']', e - s);
            in = c && same(s + 1, c, section);
        }
        else if (in && s < e && (c = memchr(s, '=', e - s)) && same(s, c, key))
        {
            *val = c + 1;
            *end = e;
            trim(val, end);
            *at = p;
            return 1;
        }
        if (in && s < e)
            *at = next;
    }
    return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *out, int size, const char *file)
{
    char path[4096];
    size_t len, n;
    char *buf = load(file, path, &len);
    const char *val = def, *end, *at;
    if (find(buf, section, key, &val, &end, &at))
        n = end - val;
    else
        n = strlen(def);
    if (n > (size_t)size - 1)
        n = size - 1;
    memcpy(out, val, n);
    out[n] = 0;
    free(buf);
    return (int)n;
}

int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
    char text[32], *end;
    long n;
    GetPrivateProfileString(section, key, "", text, sizeof text, file);
    n = strtol(text, &end, 10);
    return end == text ? def : (int)n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char path[4096];
    size_t len;
    char *buf = load(file, path, &len);
    const char *val, *end, *at;
    int found = find(buf, section, key, &val, &end, &at), missing = !at, ok;
    FILE *f = fopen(path, "wb");
    if (!f)
    {
        free(buf);
        return 0;
    }
    if (missing)
        at = buf + len;
    fwrite(buf, 1, at - buf, f);
    if (!found && at > buf && at[-1] != '\n')
        fputc('\n', f);
    if (missing)
        fprintf(f, "[%s]\n", section);
    fprintf(f, found ? "%s=%s" : "%s=%s\n", key, value);
    fputs(found ? end : at, f);
    ok = fclose(f) == 0;
    free(buf);
    return ok;
}
