/* Stand-in for Windows: kernel32's WriteProfileString and gdi32's AddFontResource, for Mono. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int WriteProfileString(const char *section, const char *key, const char *value)
{
    static char old[1 << 16];
    char path[4096], head[256];
    snprintf(path, sizeof path, "%s/win.ini", getenv("WINDIR"));
    snprintf(head, sizeof head, "[%s]\n", section);
    FILE *f = fopen(path, "r");
    old[f ? fread(old, 1, sizeof old - 1, f) : 0] = 0;
    if (f) fclose(f);
    char *at = strstr(old, head), *end = at ? strstr(at, "\n[") : 0;
    end = end ? end + 1 : old + strlen(old); /* the section's end */
    if (!(f = fopen(path, "w"))) return 0;
    fprintf(f, "%.*s%s%s=%s\n%s", (int)(end - old), old, at ? "" : head, key, value, end);
    return fclose(f) == 0;
}

int AddFontResource(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    FILE *f = fopen(p, "r");
    free(p);
    return f ? fclose(f), 1 : 0;
}
