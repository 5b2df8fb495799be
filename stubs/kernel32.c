/*
 * STAND-IN for Windows kernel32.dll, built as libkernel32.so beside the program (Mono/Linux).
 * Only GetPrivateProfileString and WritePrivateProfileString, as called by
 * src/GRIB2AppTools/clsCreateIniFile.cs:38-42 (DllImport "kernel32.dll", no CharSet:
 * ANSI = UTF-8 char* on Mono; out-buffer a StringBuilder of nSize chars).
 * Windows semantics for the calls made: section/key names case-insensitive (ASCII),
 * read gives the default (trailing blanks stripped) when the file/section/key is missing,
 * copies at most nSize-1 bytes + NUL (not cutting a UTF-8 character) and returns the length;
 * write creates the file/section/key or replaces the value, returns nonzero on success.
 * The path arrives Windows-style: '\' becomes '/', a leading drive "X:" is dropped (as MONO_IOMAP).
 * Not implemented (never called): NULL section/key enumeration or deletion.
 * The other kernel32 functions the program declares (InsDriveInfo, FileHandle) are not here:
 * they throw EntryPointNotFoundException, which their callers catch.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int is_blank(char c)
{
	return c == ' ' || c == '\t';
}

static int lower_ascii(int c)
{
	return (c >= 'A' && c <= 'Z') ? c - 'A' + 'a' : c;
}

/* buf[s..e) equals name, ASCII case-insensitive */
static int name_equals(const char *buf, size_t s, size_t e, const char *name)
{
	size_t n = strlen(name);
	size_t i;

	if (e - s != n) return 0;
	for (i = 0; i < n; i++) {
		if (lower_ascii((unsigned char)buf[s + i]) != lower_ascii((unsigned char)name[i])) return 0;
	}
	return 1;
}

static char *unix_path(const char *path)
{
	char *p;
	char *q;

	if (((path[0] >= 'A' && path[0] <= 'Z') || (path[0] >= 'a' && path[0] <= 'z')) &&
	    path[1] == ':' && (path[2] == '\\' || path[2] == '/'))
		path += 2;
	p = strdup(path);
	if (p == NULL) return NULL;
	for (q = p; *q; q++) {
		if (*q == '\\') *q = '/';
	}
	return p;
}

/* whole file, NUL-terminated; NULL if it cannot be read */
static char *read_all(const char *path, size_t *len)
{
	FILE *fp = fopen(path, "rb");
	char *buf = NULL;
	size_t cap = 0;
	size_t n = 0;
	size_t r;

	*len = 0;
	if (fp == NULL) return NULL;
	for (;;) {
		if (cap - n < 4096) {
			char *nb = realloc(buf, cap + 8192);
			if (nb == NULL) { free(buf); fclose(fp); return NULL; }
			buf = nb;
			cap += 8192;
		}
		r = fread(buf + n, 1, cap - n - 1, fp);
		n += r;
		if (r == 0) break;
	}
	fclose(fp);
	buf[n] = '\0';
	*len = n;
	return buf;
}

/* one line of buf: [start, end) without the line break, next = start of the following line */
struct line {
	size_t start, end, next;
	int kind;		/* 0 other/blank, 1 section header, 2 key=value */
	size_t ns, ne;	/* section name or key name */
	size_t vs, ve;	/* value */
};

static void parse_line(const char *buf, size_t len, size_t s, struct line *ln)
{
	size_t e = s;
	size_t p, q;

	while (e < len && buf[e] != '\n') e++;
	ln->start = s;
	ln->next = (e < len) ? e + 1 : len;
	if (e > s && buf[e - 1] == '\r') e--;
	ln->end = e;
	ln->kind = 0;

	p = s;
	while (p < e && is_blank(buf[p])) p++;
	if (p < e && buf[p] == '[') {
		p++;
		q = p;
		while (q < e && buf[q] != ']') q++;
		while (p < q && is_blank(buf[p])) p++;
		while (q > p && is_blank(buf[q - 1])) q--;
		ln->kind = 1;
		ln->ns = p;
		ln->ne = q;
		return;
	}
	q = p;
	while (q < e && buf[q] != '=') q++;
	if (q < e) {
		ln->kind = 2;
		ln->ns = p;
		ln->ne = q;
		while (ln->ne > p && is_blank(buf[ln->ne - 1])) ln->ne--;
		ln->vs = q + 1;
		ln->ve = e;
		while (ln->vs < e && is_blank(buf[ln->vs])) ln->vs++;
		while (ln->ve > ln->vs && is_blank(buf[ln->ve - 1])) ln->ve--;
	}
}

static unsigned int copy_out(const char *src, size_t n, char *dst, unsigned int nSize)
{
	if (dst == NULL || nSize == 0) return 0;
	if (n > nSize - 1) {
		n = nSize - 1;
		while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80) n--;
	}
	memcpy(dst, src, n);
	dst[n] = '\0';
	return (unsigned int)n;
}

unsigned int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
				     char *lpReturnedString, unsigned int nSize, const char *lpFileName)
{
	char *path;
	char *buf = NULL;
	size_t len = 0;
	size_t s;
	int in_section = 0;
	struct line ln;
	size_t n;

	if (lpAppName != NULL && lpKeyName != NULL && lpFileName != NULL) {
		path = unix_path(lpFileName);
		if (path != NULL) {
			buf = read_all(path, &len);
			free(path);
		}
	}
	if (buf != NULL) {
		for (s = 0; s < len; s = ln.next) {
			parse_line(buf, len, s, &ln);
			if (ln.kind == 1) {
				in_section = name_equals(buf, ln.ns, ln.ne, lpAppName);
			} else if (ln.kind == 2 && in_section && name_equals(buf, ln.ns, ln.ne, lpKeyName)) {
				size_t vs = ln.vs;
				size_t ve = ln.ve;
				unsigned int r;

				if (ve - vs >= 2 && (buf[vs] == '"' || buf[vs] == '\'') && buf[ve - 1] == buf[vs]) {
					vs++;
					ve--;
				}
				r = copy_out(buf + vs, ve - vs, lpReturnedString, nSize);
				free(buf);
				return r;
			}
		}
		free(buf);
	}

	if (lpDefault == NULL) lpDefault = "";
	n = strlen(lpDefault);
	while (n > 0 && lpDefault[n - 1] == ' ') n--;
	return copy_out(lpDefault, n, lpReturnedString, nSize);
}

int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpString,
			      const char *lpFileName)
{
	char *path;
	char *buf;
	size_t len = 0;
	size_t s;
	int sec_found = 0;
	int in_section = 0;
	int key_found = 0;
	struct line ln;
	struct line key_ln;
	struct line last_ln;	/* last non-blank line of the section (header included) */
	FILE *fp;
	int ok;

	if (lpAppName == NULL || lpKeyName == NULL || lpString == NULL || lpFileName == NULL) return 0;
	memset(&key_ln, 0, sizeof(key_ln));
	memset(&last_ln, 0, sizeof(last_ln));

	path = unix_path(lpFileName);
	if (path == NULL) return 0;
	buf = read_all(path, &len);

	for (s = 0; buf != NULL && s < len; s = ln.next) {
		parse_line(buf, len, s, &ln);
		if (ln.kind == 1) {
			if (in_section) break;
			if (name_equals(buf, ln.ns, ln.ne, lpAppName)) {
				sec_found = 1;
				in_section = 1;
				last_ln = ln;
			}
		} else if (in_section) {
			if (ln.kind == 2 && name_equals(buf, ln.ns, ln.ne, lpKeyName)) {
				key_found = 1;
				key_ln = ln;
				break;
			}
			{
				size_t p = ln.start;
				while (p < ln.end && is_blank(buf[p])) p++;
				if (p < ln.end) last_ln = ln;
			}
		}
	}

	fp = fopen(path, "wb");
	free(path);
	if (fp == NULL) {
		free(buf);
		return 0;
	}

	if (key_found) {
		fwrite(buf, 1, key_ln.start, fp);
		fprintf(fp, "%s=%s", lpKeyName, lpString);
		fwrite(buf + key_ln.end, 1, len - key_ln.end, fp);
	} else if (sec_found) {
		fwrite(buf, 1, last_ln.next, fp);
		if (buf[last_ln.next - 1] != '\n') fputs("\r\n", fp);
		fprintf(fp, "%s=%s\r\n", lpKeyName, lpString);
		fwrite(buf + last_ln.next, 1, len - last_ln.next, fp);
	} else {
		if (len > 0) {
			fwrite(buf, 1, len, fp);
			if (buf[len - 1] != '\n') fputs("\r\n", fp);
		}
		fprintf(fp, "[%s]\r\n%s=%s\r\n", lpAppName, lpKeyName, lpString);
	}

	ok = (fflush(fp) == 0);
	if (fclose(fp) != 0) ok = 0;
	free(buf);
	return ok;
}
