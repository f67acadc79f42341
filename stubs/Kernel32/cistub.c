/*
 * Stand-in for the Windows API that CI_Build calls (kernel32's resource update and load
 * functions, shell32's SHGetKnownFolderPath), which these machines lack. CI_Build.dll.config maps
 * kernel32.dll and shell32.dll here under Mono. Galtarix.Eclipse.JobsManagement.dll.config maps
 * kernel32.dll here too, for GetShortPathName.
 *
 * A file's resources are kept in the file itself, after its own bytes:
 *   entries (int32 type, int32 name, uint16 language, int32 size, data) ...
 *   trailer (uint32 count, uint64 offset of the first entry, 8 bytes "CIRSRC01").
 * GetModuleHandle(file) opens such a file for FindResourceEx and the calls after it.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static const char MAGIC[8] = {'C', 'I', 'R', 'S', 'R', 'C', '0', '1'};

typedef struct {
    int32_t type, name;
    uint16_t language;
    int32_t size;
    unsigned char *data;
} resource_t;

typedef struct {
    char *file;
    uint64_t base;
    uint32_t count;
    resource_t *items;
} module_t;

static void module_free(module_t *module)
{
    for (uint32_t i = 0; i < module->count; i++)
        free(module->items[i].data);
    free(module->items);
    free(module->file);
    free(module);
}

static int read_all(FILE *f, void *buffer, size_t size)
{
    return size == 0 || fread(buffer, 1, size, f) == size;
}

static module_t *module_open(const char *file)
{
    FILE *f = fopen(file, "rb");
    if (!f)
        return NULL;
    module_t *module = calloc(1, sizeof(module_t));
    module->file = strdup(file);
    fseek(f, 0, SEEK_END);
    long length = ftell(f);
    module->base = (uint64_t)length;
    unsigned char trailer[20];
    if (length >= 20 && fseek(f, length - 20, SEEK_SET) == 0 && read_all(f, trailer, 20) && memcmp(trailer + 12, MAGIC, 8) == 0) {
        uint32_t count;
        memcpy(&count, trailer, 4);
        memcpy(&module->base, trailer + 4, 8);
        fseek(f, (long)module->base, SEEK_SET);
        module->items = calloc(count ? count : 1, sizeof(resource_t));
        for (; module->count < count; module->count++) {
            resource_t *r = &module->items[module->count];
            if (!read_all(f, &r->type, 4) || !read_all(f, &r->name, 4) || !read_all(f, &r->language, 2) || !read_all(f, &r->size, 4))
                break;
            r->data = malloc(r->size ? r->size : 1);
            if (!read_all(f, r->data, r->size)) {
                free(r->data);
                break;
            }
        }
    }
    fclose(f);
    return module;
}

static resource_t *module_find(module_t *module, int type, int name, uint16_t language)
{
    for (uint32_t i = 0; i < module->count; i++)
        if (module->items[i].type == type && module->items[i].name == name && module->items[i].language == language)
            return &module->items[i];
    return NULL;
}

void *BeginUpdateResource(const char *fileName, int deleteExistingResources)
{
    module_t *module = module_open(fileName);
    if (module && deleteExistingResources) {
        for (uint32_t i = 0; i < module->count; i++)
            free(module->items[i].data);
        module->count = 0;
    }
    return module;
}

int UpdateResource(void *update, int type, int name, uint16_t language, const void *data, int size)
{
    module_t *module = update;
    if (!module) {
        errno = EINVAL;
        return 0;
    }
    resource_t *r = module_find(module, type, name, language);
    if (!r) {
        if (!data)
            return 1;
        module->items = realloc(module->items, (module->count + 1) * sizeof(resource_t));
        r = &module->items[module->count++];
        r->type = type;
        r->name = name;
        r->language = language;
        r->data = NULL;
    }
    free(r->data);
    if (!data) { /* no data deletes the resource */
        *r = module->items[--module->count];
        return 1;
    }
    r->size = size;
    r->data = malloc(size ? size : 1);
    memcpy(r->data, data, size);
    return 1;
}

int EndUpdateResource(void *update, int discard)
{
    module_t *module = update;
    if (!module) {
        errno = EINVAL;
        return 0;
    }
    int ok = 1;
    if (!discard) {
        FILE *f = fopen(module->file, "r+b");
        ok = f && truncate(module->file, (off_t)module->base) == 0 && fseek(f, (long)module->base, SEEK_SET) == 0;
        for (uint32_t i = 0; ok && i < module->count; i++) {
            resource_t *r = &module->items[i];
            ok = fwrite(&r->type, 4, 1, f) && fwrite(&r->name, 4, 1, f) && fwrite(&r->language, 2, 1, f) && fwrite(&r->size, 4, 1, f) &&
                 (r->size == 0 || fwrite(r->data, r->size, 1, f));
        }
        ok = ok && fwrite(&module->count, 4, 1, f) && fwrite(&module->base, 8, 1, f) && fwrite(MAGIC, 8, 1, f);
        if (f && fclose(f) != 0)
            ok = 0;
    }
    module_free(module);
    return ok;
}

/* Opens a file that holds resources; the handle stays open for the process's life. */
void *GetModuleHandle(const char *moduleName)
{
    return moduleName ? module_open(moduleName) : NULL;
}

void *FindResourceEx(void *module, int type, int id, uint16_t language)
{
    return module ? module_find(module, type, id, language) : NULL;
}

void *LoadResource(void *module, void *resourceInfo)
{
    return resourceInfo;
}

void *LockResource(void *resourceData)
{
    return resourceData ? ((resource_t *)resourceData)->data : NULL;
}

int SizeofResource(void *module, void *resourceInfo)
{
    return resourceInfo ? ((resource_t *)resourceInfo)->size : 0;
}

/* Only the Downloads folder (374DE290-123F-4565-9164-39C4925E467B) is known: $HOME/Downloads. */
int SHGetKnownFolderPath(const unsigned char *rfid, uint32_t flags, void *token, uint16_t **path)
{
    static const unsigned char downloads[16] = {0x90, 0xE2, 0x4D, 0x37, 0x3F, 0x12, 0x65, 0x45, 0x91, 0x64, 0x39, 0xC4, 0x92, 0x5E, 0x46, 0x7B};
    const char *home = getenv("HOME");
    *path = NULL;
    if (!rfid || memcmp(rfid, downloads, 16) != 0 || !home)
        return (int)0x80070002; /* HRESULT for file not found */
    char folder[4096];
    snprintf(folder, sizeof folder, "%s/Downloads", home);
    size_t length = strlen(folder);
    *path = malloc((length + 1) * sizeof(uint16_t));
    for (size_t i = 0; i <= length; i++)
        (*path)[i] = (unsigned char)folder[i];
    return 0;
}

/*
 * GetShortPathName: these file systems have no 8.3 names, so the short form of a path is the path
 * itself. Returns the length copied, or the buffer size needed (with the terminating zero) when
 * the buffer is too small, or 0 when the path does not exist.
 */
static uint32_t short_path_length(const char *longPath)
{
    return longPath && access(longPath, F_OK) == 0 ? (uint32_t)strlen(longPath) : 0;
}

uint32_t GetShortPathNameA(const char *longPath, char *shortPath, uint32_t bufferLength)
{
    uint32_t length = short_path_length(longPath);
    if (length == 0)
        return 0;
    if (!shortPath || bufferLength <= length)
        return length + 1;
    memcpy(shortPath, longPath, length + 1);
    return length;
}

uint32_t GetShortPathName(const char *longPath, char *shortPath, uint32_t bufferLength)
{
    return GetShortPathNameA(longPath, shortPath, bufferLength);
}

/* The UTF-16 form; paths are taken as UTF-16 code units and looked up as UTF-8. */
uint32_t GetShortPathNameW(const uint16_t *longPath, uint16_t *shortPath, uint32_t bufferLength)
{
    if (!longPath)
        return 0;
    size_t units = 0;
    while (longPath[units])
        units++;
    char *utf8 = malloc(units * 3 + 1), *out = utf8;
    for (size_t i = 0; i < units; i++) {
        uint32_t c = longPath[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < units && longPath[i + 1] >= 0xDC00 && longPath[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (longPath[++i] - 0xDC00);
        if (c < 0x80) {
            *out++ = (char)c;
        } else if (c < 0x800) {
            *out++ = (char)(0xC0 | (c >> 6));
            *out++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *out++ = (char)(0xE0 | (c >> 12));
            *out++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *out++ = (char)(0x80 | (c & 0x3F));
        } else {
            *out++ = (char)(0xF0 | (c >> 18));
            *out++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *out++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *out++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *out = '\0';
    uint32_t exists = short_path_length(utf8);
    free(utf8);
    if (exists == 0)
        return 0;
    if (!shortPath || bufferLength <= units)
        return (uint32_t)units + 1;
    memcpy(shortPath, longPath, (units + 1) * sizeof(uint16_t));
    return (uint32_t)units;
}
