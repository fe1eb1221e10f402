/* Stand-in for Windows kernel32's GetPrivateProfileString / WritePrivateProfileString (INI files),
 * which ConfigManager (ComEVMEFENCommon) imports via [DllImport("kernel32")]. Built as
 * libkernel32.so beside the program by kernel32.targets, so Mono finds it. Strings are UTF-8 (Mono's
 * default marshalling); sizes and return counts are in bytes, as for the Windows "A" functions.
 * Rules: [section] and key=value matched case-insensitively (ASCII), whitespace around names and
 * values trimmed, a value in matching quotes loses them, lines starting with ';' or '#' are comments,
 * the first matching section/key wins, '\' in paths is a separator. */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { const char *s; size_t n; } span;

static char *fix_path(const char *p) {
    char *q = strdup(p), *c;
    for (c = q; *c; c++) if (*c == '\\') *c = '/';
    return q;
}

static char *read_all(const char *path, size_t *len) {
    char *fp = fix_path(path), *buf = NULL;
    FILE *f = fopen(fp, "rb");
    free(fp);
    *len = 0;
    if (!f) return NULL;
    size_t cap = 0, r;
    do {
        if (*len + 4096 > cap) buf = realloc(buf, cap = cap * 2 + 4096);
        r = fread(buf + *len, 1, cap - *len, f);
        *len += r;
    } while (r > 0);
    fclose(f);
    return buf;
}

static span trim(const char *s, size_t n) {
    while (n && isspace((unsigned char)*s)) s++, n--;
    while (n && isspace((unsigned char)s[n - 1])) n--;
    span r = { s, n };
    return r;
}

static int eq(span a, const char *b) { return strlen(b) == a.n && strncasecmp(a.s, b, a.n) == 0; }

/* Classifies the line [s, s+n): 1 = section header (name in *a), 2 = key=value (key in *a, value in *b),
 * 0 = anything else (comment, blank, text without '='). */
static int parse_line(const char *s, size_t n, span *a, span *b) {
    span t = trim(s, n);
    if (!t.n || *t.s == ';' || *t.s == '#') return 0;
    if (*t.s == '[') {
        const char *e = memchr(t.s, ']', t.n);
        if (!e) return 0;
        *a = trim(t.s + 1, e - t.s - 1);
        return 1;
    }
    const char *eqs = memchr(t.s, '=', t.n);
    if (!eqs) return 0;
    *a = trim(t.s, eqs - t.s);
    *b = trim(eqs + 1, t.s + t.n - eqs - 1);
    return 2;
}

/* Where section/key is in buf: sec = section found (header line starts at hdr, next header at sec_end),
 * key = key line found at [ls, le) with value val; ins = where a new key line goes (after the
 * section's last key line, or after its header). */
typedef struct { int sec, key; size_t hdr, sec_end, ins, ls, le; span val; } hit;

static hit find(const char *buf, size_t len, const char *section, const char *key) {
    hit h = { 0 };
    size_t pos = len >= 3 && memcmp(buf, "\xEF\xBB\xBF", 3) == 0 ? 3 : 0, end;
    h.sec_end = len;
    for (; pos < len; pos = end) {
        const char *nl = memchr(buf + pos, '\n', len - pos);
        span a, b;
        end = nl ? (size_t)(nl - buf) + 1 : len;
        int kind = parse_line(buf + pos, end - pos, &a, &b);
        if (kind == 1 && h.sec) { h.sec_end = pos; break; }  /* left the (first) matching section */
        if (kind == 1 && eq(a, section)) h.sec = 1, h.hdr = pos, h.ins = end;
        else if (kind == 2 && h.sec) {
            if (key && eq(a, key)) { h.key = 1, h.ls = pos, h.le = end, h.val = b; break; }
            h.ins = end;
        }
    }
    return h;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret,
                            int size, const char *file) {
    size_t len, n;
    span v = { def ? def : "", 0 };
    v.n = strlen(v.s);
    if (!ret || size <= 0) return 0;
    char *buf = section && key && file ? read_all(file, &len) : NULL;
    hit h = buf ? find(buf, len, section, key) : (hit){ 0 };
    if (h.key) v = h.val;
    if (h.key && v.n >= 2 &&
        (*v.s == '"' || *v.s == '\'') && v.s[v.n - 1] == *v.s)
        v.s++, v.n -= 2;
    n = v.n < (size_t)size - 1 ? v.n : (size_t)size - 1;
    if (n < v.n) while (n && ((unsigned char)v.s[n] & 0xC0) == 0x80) n--;  /* don't split a UTF-8 char */
    memmove(ret, v.s, n);
    ret[n] = 0;
    free(buf);
    return (int)n;
}

static int put(FILE *f, const char *s, size_t n) { return fwrite(s, 1, n, f) == n; }

/* val NULL deletes the key, key NULL deletes the whole section; otherwise the key is replaced or added
 * (creating the section, and the file, when missing). Returns nonzero on success. */
long long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file) {
    size_t len;
    int ok;
    if (!section || !file) return 0;
    char *buf = read_all(file, &len);
    if (!buf) buf = malloc(1);
    const char *eol = memmem(buf, len, "\r\n", 2) ? "\r\n" : "\n";
    hit h = find(buf, len, section, key);
    if (!key) h.ls = h.hdr, h.le = h.sec_end;  /* delete section: header up to the next header */
    if ((!key && !h.sec) || (key && !val && !h.key)) { free(buf); return 1; }  /* nothing to delete */
    char *fp = fix_path(file);
    FILE *f = fopen(fp, "wb");
    free(fp);
    if (!f) { free(buf); return 0; }
    if (!key || !val) {
        ok = put(f, buf, h.ls) && put(f, buf + h.le, len - h.le);
    } else if (h.key) {               /* keep the line up to '=', then the new value, then the line break */
        const char *eqs = memchr(buf + h.ls, '=', h.le - h.ls);
        size_t tail = buf[h.le - 1] == '\n' ? (h.le - h.ls >= 2 && buf[h.le - 2] == '\r' ? 2 : 1) : 0;
        ok = put(f, buf, eqs + 1 - buf) && put(f, val, strlen(val)) && put(f, buf + h.le - tail, len - h.le + tail);
    } else if (h.sec) {               /* new key after the section's last key */
        ok = put(f, buf, h.ins) && (buf[h.ins - 1] == '\n' || put(f, eol, strlen(eol))) && put(f, key, strlen(key)) &&
             put(f, "=", 1) && put(f, val, strlen(val)) && put(f, eol, strlen(eol)) && put(f, buf + h.ins, len - h.ins);
    } else {                          /* new section at the end, after a blank line */
        ok = put(f, buf, len) && (!len || buf[len - 1] == '\n' || put(f, eol, strlen(eol))) &&
             (!len || put(f, eol, strlen(eol))) && put(f, "[", 1) && put(f, section, strlen(section)) &&
             put(f, "]", 1) && put(f, eol, strlen(eol)) && put(f, key, strlen(key)) && put(f, "=", 1) &&
             put(f, val, strlen(val)) && put(f, eol, strlen(eol));
    }
    ok = (fclose(f) == 0) && ok;
    free(buf);
    return ok;
}
