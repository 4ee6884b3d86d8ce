/*
 * kernel32.c - stand-in for the Windows system library kernel32.
 *
 * Only the three procedures the program imports through [DllImport("kernel32")]
 * are given: LoadLibrary, GetProcAddress and FreeLibrary, written over dlopen,
 * dlsym and dlclose. Built as libkernel32.so beside the program, where Mono
 * resolves "kernel32" to it.
 *
 * LoadLibrary follows Windows's naming rule: a name whose last path part has no
 * '.' gets ".dll" appended (a trailing '.' means "no extension": it is dropped
 * and nothing is appended). A name without a '/' is looked for first in the
 * folder of this library itself (beside the program), then handed to dlopen as
 * it is. A file found beside the program that fails to load is an error; the
 * search does not go on (as on Windows).
 *
 * On failure each procedure returns NULL / 0 and sets errno, so that
 * Marshal.GetLastWin32Error gives a cause:
 *   ENOENT  the library file is missing / the procedure is not exported
 *   EACCES  the library file cannot be read
 *   ENOEXEC the library file exists but does not load
 *   EINVAL  a NULL or empty argument, or a handle dlclose refuses
 *   ENOMEM  out of memory
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <limits.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/stat.h>

void *LoadLibrary(const char *fileName);
void *GetProcAddress(void *module, const char *procName);
int FreeLibrary(void *module);

/* Folder of this library, with a trailing '/', found once at load time. */
static char own_folder[PATH_MAX + 2];

__attribute__((constructor))
static void find_own_folder(void)
{
    Dl_info info;
    char resolved[PATH_MAX];
    const char *path;
    const char *slash;
    size_t len;

    own_folder[0] = '\0';
    if (dladdr((void *)&LoadLibrary, &info) == 0 || info.dli_fname == NULL)
        return;
    path = info.dli_fname;
    if (realpath(path, resolved) != NULL)
        path = resolved;
    slash = strrchr(path, '/');
    if (slash == NULL)
        return;                     /* no folder known: only dlopen's own search */
    len = (size_t)(slash - path) + 1;
    if (len >= sizeof own_folder)
        return;
    memcpy(own_folder, path, len);
    own_folder[len] = '\0';
}

/* errno for a dlopen failure of a file that is known to exist. */
static int load_error_for_existing(const char *path)
{
    if (access(path, R_OK) != 0)
        return errno == ENOENT ? ENOENT : EACCES;
    return ENOEXEC;
}

void *LoadLibrary(const char *fileName)
{
    const char *last;
    size_t len;
    int append_ext = 0;
    char *name;
    void *handle;
    int err;

    if (fileName == NULL || fileName[0] == '\0') {
        errno = EINVAL;
        return NULL;
    }

    len = strlen(fileName);
    last = strrchr(fileName, '/');
    last = last ? last + 1 : fileName;
    if (last[0] != '\0') {
        if (fileName[len - 1] == '.')
            len--;                  /* "name." : explicitly no extension */
        else if (strchr(last, '.') == NULL)
            append_ext = 1;
    }

    name = malloc(len + 5);
    if (name == NULL) {
        errno = ENOMEM;
        return NULL;
    }
    memcpy(name, fileName, len);
    strcpy(name + len, append_ext ? ".dll" : "");

    if (strchr(name, '/') != NULL) {
        /* A path: load exactly that file. */
        struct stat st;
        if (stat(name, &st) != 0) {
            err = errno;
            free(name);
            errno = err;
            return NULL;
        }
        handle = dlopen(name, RTLD_NOW | RTLD_LOCAL);
        err = handle ? 0 : load_error_for_existing(name);
        free(name);
        if (handle == NULL)
            errno = err;
        return handle;
    }

    /* A bare name: beside the program first. */
    if (own_folder[0] != '\0') {
        size_t flen = strlen(own_folder);
        char *full = malloc(flen + strlen(name) + 1);
        if (full == NULL) {
            free(name);
            errno = ENOMEM;
            return NULL;
        }
        memcpy(full, own_folder, flen);
        strcpy(full + flen, name);
        if (access(full, F_OK) == 0) {
            handle = dlopen(full, RTLD_NOW | RTLD_LOCAL);
            err = handle ? 0 : load_error_for_existing(full);
            free(full);
            free(name);
            if (handle == NULL)
                errno = err;
            return handle;
        }
        free(full);
    }

    /* Then the loader's own search (LD_LIBRARY_PATH, system folders). */
    handle = dlopen(name, RTLD_NOW | RTLD_LOCAL);
    free(name);
    if (handle == NULL) {
        const char *msg = dlerror();
        err = (msg != NULL && strstr(msg, "No such file") != NULL) ? ENOENT : ENOEXEC;
        errno = err;
    }
    return handle;
}

void *GetProcAddress(void *module, const char *procName)
{
    void *proc;

    if (module == NULL || procName == NULL || procName[0] == '\0') {
        errno = EINVAL;
        return NULL;
    }
    dlerror();
    proc = dlsym(module, procName);
    if (proc == NULL) {
        dlerror();
        errno = ENOENT;
    }
    return proc;
}

int FreeLibrary(void *module)
{
    if (module == NULL) {
        errno = EINVAL;
        return 0;
    }
    if (dlclose(module) != 0) {
        dlerror();
        errno = EINVAL;
        return 0;
    }
    return 1;
}
