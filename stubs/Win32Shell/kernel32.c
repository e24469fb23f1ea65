/*
 * Stand-in for the Windows kernel32.dll ini-file entry points the programs call
 * (005 Common.getIniFilePreference / setIniFilePreference, FormMain's output folders:
 * GetPrivateProfileString, WritePrivateProfileString). It reads and writes the ini file as
 * Windows does: "[Section]" headers and "Key=Value" lines, names compared without regard to case,
 * blanks around names and values dropped, the default returned when the file, the section or the
 * key is missing. Writing replaces the key's line, adds it at the end of its section or adds the
 * section at the end of the file; a NULL value deletes the key, a NULL key the whole section.
 * Built as libkernel32.so beside the programs; Win32Shell.exe.config maps DllImport("kernel32.dll")
 * to it (Mono's own configuration sends kernel32 to the runtime, which lacks these).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* Returns the text between s and e with its blanks dropped, in a new string. */
static char *trimmed(const char *s, const char *e)
{
    while (s < e && isspace((unsigned char)*s)) s++;
    while (e > s && isspace((unsigned char)e[-1])) e--;
    char *r = malloc((size_t)(e - s) + 1);
    memcpy(r, s, (size_t)(e - s));
    r[e - s] = 0;
    return r;
}

/* Reads the file into lines (without their line ends); returns the count, -1 when it can't be read. */
static int read_lines(const char *path, char ***lines)
{
    FILE *f = fopen(path, "rb");
    if (f == NULL) return -1;
    int n = 0, cap = 16;
    char **l = malloc(sizeof(char *) * (size_t)cap);
    char *line = NULL;
    size_t len = 0;
    ssize_t got;
    while ((got = getline(&line, &len, f)) >= 0) {
        while (got > 0 && (line[got - 1] == '\n' || line[got - 1] == '\r')) line[--got] = 0;
        if (n == cap) { cap *= 2; l = realloc(l, sizeof(char *) * (size_t)cap); }
        l[n++] = strdup(line);
    }
    free(line);
    fclose(f);
    *lines = l;
    return n;
}

static void free_lines(char **l, int n)
{
    for (int i = 0; i < n; i++) free(l[i]);
    free(l);
}

/* Section name of a "[name]" line (new string), or NULL for other lines. */
static char *section_of(const char *line)
{
    const char *s = line;
    while (isspace((unsigned char)*s)) s++;
    if (*s != '[') return NULL;
    const char *e = strchr(s, ']');
    if (e == NULL) return NULL;
    return trimmed(s + 1, e);
}

/* Key name of a "key=value" line (new string) and where its value starts, or NULL. */
static char *key_of(const char *line, const char **value)
{
    const char *eq = strchr(line, '=');
    if (eq == NULL) return NULL;
    *value = eq + 1;
    return trimmed(line, eq);
}

static unsigned int copy_out(const char *v, char *buf, unsigned int size)
{
    size_t n = strlen(v);
    if (n > size - 1) n = size - 1;
    memcpy(buf, v, n);
    buf[n] = 0;
    return (unsigned int)n;
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def,
                                     char *buf, unsigned int size, const char *file)
{
    if (buf == NULL || size == 0) return 0;
    char **l;
    int n = (app != NULL && key != NULL && file != NULL) ? read_lines(file, &l) : -1;
    int in = 0;
    for (int i = 0; i < n; i++) {
        char *sec = section_of(l[i]);
        if (sec != NULL) { in = strcasecmp(sec, app) == 0; free(sec); continue; }
        const char *val;
        char *k = in ? key_of(l[i], &val) : NULL;
        if (k == NULL) continue;
        int hit = strcasecmp(k, key) == 0;
        free(k);
        if (!hit) continue;
        char *v = trimmed(val, val + strlen(val));
        size_t vl = strlen(v);
        if (vl >= 2 && (v[0] == '"' || v[0] == '\'') && v[vl - 1] == v[0]) { v[vl - 1] = 0; memmove(v, v + 1, vl - 1); }
        unsigned int r = copy_out(v, buf, size);
        free(v);
        free_lines(l, n);
        return r;
    }
    if (n >= 0) free_lines(l, n);
    char *d = def == NULL ? strdup("") : trimmed(def, def + strlen(def));
    unsigned int r = copy_out(d, buf, size);
    free(d);
    return r;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    if (app == NULL || file == NULL) return 0;
    char **l;
    int n = read_lines(file, &l);
    if (n < 0) { n = 0; l = malloc(sizeof(char *)); }
    /* the section's header (sec), its end (end), its last non-blank line (last), the key's line (at) */
    int sec = -1, end = n, last = -1, at = -1;
    for (int i = 0; i < n; i++) {
        char *name = section_of(l[i]);
        if (name != NULL) {
            int hit = sec < 0 && strcasecmp(name, app) == 0;
            free(name);
            if (hit) { sec = i; last = i; continue; }
            if (sec >= 0) { end = i; break; }
            continue;
        }
        if (sec < 0) continue;
        if (l[i][strspn(l[i], " \t")] != 0) last = i;
        const char *val;
        char *k = key != NULL && at < 0 ? key_of(l[i], &val) : NULL;
        if (k != NULL && strcasecmp(k, key) == 0) at = i;
        free(k);
    }
    FILE *f = fopen(file, "wb");
    if (f == NULL) { free_lines(l, n); return 0; }
    for (int i = 0; i < n; i++) {
        if (key == NULL && sec >= 0 && i >= sec && i < end) continue;
        if (i == at) {
            if (value != NULL) fprintf(f, "%s=%s\n", key, value);
            continue;
        }
        fprintf(f, "%s\n", l[i]);
        if (i == last && at < 0 && key != NULL && value != NULL) fprintf(f, "%s=%s\n", key, value);
    }
    if (sec < 0 && key != NULL && value != NULL) fprintf(f, "[%s]\n%s=%s\n", app, key, value);
    fclose(f);
    free_lines(l, n);
    return 1;
}
