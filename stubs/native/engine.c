/*
 * engine.c - a plain stand-in for the video engine (a renderer/converter that is
 * not rebuilt).
 *
 * It paints nothing, puts nothing on the clipboard and composes no 3D image. It
 * keeps each server's state (role, bound peer, source file, frame range, current
 * frame, windows and frame sizes, display flags, swap flag, anaglyph method,
 * compressor, busy flag, last error) and reads YUV4MPEG2 sources: width, height,
 * frame rate and chroma from the header, the frames by walking the file. A
 * conversion writes a YUV4MPEG2 file holding the first source's header and, for
 * each frame of the chosen range, that frame copied from the first source.
 *
 * The file is compiled twice, into s22270.dll and s22360.dll (ELF shared objects
 * despite the name), so that each library - each server - has its own static
 * state. Procedures are exported under their s-names; where a procedure has two
 * names, the second is an alias of the first (the program binds the first name
 * from s22270 and the second from s22360).
 *
 * Every procedure returns 0 on success. On failure it returns the custom error
 * code below (nonzero) and records it, with a system code (an errno value, or 0),
 * as the server's last error; a successful call leaves the last error as it was.
 *
 * Custom error codes:
 *    1  NOT_STARTED          the server is not started
 *    2  ALREADY_STARTED      start on a started server
 *    3  OPEN_FAILED          the source cannot be opened or read (system code = errno)
 *    4  UNSUPPORTED_FORMAT   the source is not a YUV4MPEG2 file this engine reads
 *    5  NOT_OPENED           no source is open (here, or on the bound slave)
 *    6  BUSY                 a conversion is running
 *    7  INVALID_ARGUMENT     an argument is out of range or NULL
 *    8  NOT_BOUND            no slave server is bound
 *    9  WRITE_FAILED         the output file cannot be written (system code = errno)
 *   10  CANCELLED            the conversion was stopped on request
 *   11  ALREADY_OPENED       a source is already open
 */
#define _GNU_SOURCE
#define _FILE_OFFSET_BITS 64
#include <errno.h>
#include <stdatomic.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/stat.h>

enum {
    E_NOT_STARTED = 1,
    E_ALREADY_STARTED = 2,
    E_OPEN_FAILED = 3,
    E_UNSUPPORTED_FORMAT = 4,
    E_NOT_OPENED = 5,
    E_BUSY = 6,
    E_INVALID_ARGUMENT = 7,
    E_NOT_BOUND = 8,
    E_WRITE_FAILED = 9,
    E_CANCELLED = 10,
    E_ALREADY_OPENED = 11
};

/* ---- Structs shared with the program (sequential layout, natural alignment) ---- */

typedef struct { uint16_t name[64]; uint16_t desc[128]; } CodecOptions;
typedef struct { int64_t firstVideoFramePos; int64_t lastVideoFramePos; } MediaFileOptions;
typedef struct { CodecOptions codec; int32_t width; int32_t height; double frameRate; } VideoStreamOptions;
typedef struct { CodecOptions codec; int32_t sampleRate; int32_t channels; } AudioStreamOptions;
typedef struct { uint64_t id; uint16_t name[64]; uint16_t desc[128]; } MediaCompressorOptions;
typedef struct { uint64_t key; } KeyToBindWithPrimaryServer;
typedef struct { uint64_t key; } KeyToBindWithSlaveServer;
typedef struct { void (*onProgress)(int32_t percent); } FileConversionCallbackOptions;

_Static_assert(sizeof(CodecOptions) == 384, "CodecOptions layout");
_Static_assert(sizeof(MediaFileOptions) == 16, "MediaFileOptions layout");
_Static_assert(sizeof(VideoStreamOptions) == 400, "VideoStreamOptions layout");
_Static_assert(sizeof(AudioStreamOptions) == 392, "AudioStreamOptions layout");
_Static_assert(sizeof(MediaCompressorOptions) == 392, "MediaCompressorOptions layout");
_Static_assert(sizeof(FileConversionCallbackOptions) == sizeof(void *), "callback layout");

/* ---- Server state ---- */

#define HEADER_MAX 4096             /* header line, '\n' included */
#define FRAME_PARAMS_MAX 4096       /* "FRAME" parameters line */
#define COPY_CHUNK (1 << 20)

#define COMPRESSOR_ID 1u
static const int32_t anaglyph_methods[] = { 1, 2, 3, 4, 5 };
#define METHODS_COUNT ((uint32_t)(sizeof anaglyph_methods / sizeof anaglyph_methods[0]))

typedef struct Server Server;
struct Server {
    int started;
    int primary;                    /* role given at start */
    Server *peer;                   /* the other library's state, from its key */

    /* source */
    int opened;
    FILE *file;
    char *path8;                    /* UTF-8, as opened */
    uint16_t *path16;               /* the UTF-16 original */
    size_t path16_len;              /* units, terminator excluded */
    char header[HEADER_MAX + 1];    /* header line as read, with its '\n' */
    size_t header_len;
    int32_t width, height;
    double frame_rate;
    char chroma[16];
    int64_t frame_size;             /* bytes of one frame's data */
    int64_t frame_count;
    int64_t *frame_offsets;         /* byte offset of each frame's data */

    int64_t range_start, range_end;
    int64_t current_frame;

    /* windows and display */
    uint64_t input_hwnd;  int32_t input_w, input_h;
    uint64_t output_hwnd; int32_t output_w, output_h;
    int32_t input_frame_w, input_frame_h;   int input_recalc;
    int32_t output_frame_w, output_frame_h; int output_recalc;
    int show_input, show_output;
    int keep_input_ar, keep_output_ar;
    uint64_t input_repaints, input_forced_repaints, input_copies;
    uint64_t output_repaints, output_forced_repaints, output_copies;

    int swap;
    int32_t method;
    uint64_t compressor;

    atomic_int busy;                /* a conversion runs */
    atomic_int stop_request;        /* asked to stop it */

    uint64_t error_system;
    uint64_t error_custom;
};

static Server S;
/* Set on the thread running a conversion (so that stop from its own progress
 * callback does not wait for itself). */
static __thread int converting_here;

static uint32_t fail(uint32_t custom, uint64_t system)
{
    S.error_custom = custom;
    S.error_system = system;
    return custom;
}

#define REQUIRE_STARTED() do { if (!S.started) return fail(E_NOT_STARTED, 0); } while (0)
#define REQUIRE_ARG(p) do { if ((p) == NULL) return fail(E_INVALID_ARGUMENT, 0); } while (0)
#define REQUIRE_OPENED() do { if (!S.opened) return fail(E_NOT_OPENED, 0); } while (0)

static int is_busy(void) { return atomic_load(&S.busy) != 0; }

/* ---- helpers ---- */

static void put_text(uint16_t *dst, size_t capacity, const char *ascii)
{
    size_t i = 0;
    for (; ascii[i] != '\0' && i + 1 < capacity; i++)
        dst[i] = (uint8_t)ascii[i];
    for (; i < capacity; i++)
        dst[i] = 0;
}

static size_t utf16_length(const uint16_t *s)
{
    size_t n = 0;
    while (s[n] != 0)
        n++;
    return n;
}

/* UTF-16 (surrogate pairs joined) to a new UTF-8 string; NULL with *err set
 * (EILSEQ for a lone surrogate, ENOMEM). */
static char *utf16_to_utf8(const uint16_t *s, int *err)
{
    size_t n = utf16_length(s);
    char *out = malloc(n * 3 + 1);
    size_t o = 0;

    if (out == NULL) {
        *err = ENOMEM;
        return NULL;
    }
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c <= 0xDBFF) {
            if (i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF) {
                c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00u);
                i++;
            } else {
                free(out);
                *err = EILSEQ;
                return NULL;
            }
        } else if (c >= 0xDC00 && c <= 0xDFFF) {
            free(out);
            *err = EILSEQ;
            return NULL;
        }
        if (c < 0x80) {
            out[o++] = (char)c;
        } else if (c < 0x800) {
            out[o++] = (char)(0xC0 | (c >> 6));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[o++] = (char)(0xE0 | (c >> 12));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[o++] = (char)(0xF0 | (c >> 18));
            out[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[o] = '\0';
    return out;
}

static void close_source(void)
{
    if (S.file != NULL)
        fclose(S.file);
    S.file = NULL;
    free(S.path8);
    S.path8 = NULL;
    free(S.path16);
    S.path16 = NULL;
    S.path16_len = 0;
    free(S.frame_offsets);
    S.frame_offsets = NULL;
    S.opened = 0;
    S.header_len = 0;
    S.header[0] = '\0';
    S.width = S.height = 0;
    S.frame_rate = 0;
    S.chroma[0] = '\0';
    S.frame_size = 0;
    S.frame_count = 0;
    S.range_start = S.range_end = 0;
    S.current_frame = 0;
}

/* Clears everything but the last error. Called only when no conversion runs. */
static void reset_state(void)
{
    uint64_t es = S.error_system, ec = S.error_custom;

    close_source();
    memset(&S, 0, sizeof S);
    atomic_store(&S.busy, 0);
    atomic_store(&S.stop_request, 0);
    S.error_system = es;
    S.error_custom = ec;
    S.method = anaglyph_methods[0];
    S.compressor = COMPRESSOR_ID;
    S.show_input = 1;
    S.show_output = 1;
    S.keep_input_ar = 1;
    S.keep_output_ar = 1;
}

static int64_t clamp_frame(int64_t frame)
{
    if (frame < S.range_start)
        return S.range_start;
    if (frame > S.range_end)
        return S.range_end;
    return frame;
}

/* This source open, a slave bound, the slave's source open. */
static uint32_t check_output(void)
{
    if (!S.opened)
        return fail(E_NOT_OPENED, 0);
    if (S.peer == NULL)
        return fail(E_NOT_BOUND, 0);
    if (!S.peer->opened)
        return fail(E_NOT_OPENED, 0);
    return 0;
}

/* ---- YUV4MPEG2 reading ---- */

/* Parses a whole decimal token into a positive int32 (at most 65536 for sizes). */
static int parse_dimension(const char *tok, size_t len, int32_t *value)
{
    int64_t v = 0;
    if (len == 0 || len > 6)
        return 0;
    for (size_t i = 0; i < len; i++) {
        if (tok[i] < '0' || tok[i] > '9')
            return 0;
        v = v * 10 + (tok[i] - '0');
    }
    if (v <= 0 || v > 65536)
        return 0;
    *value = (int32_t)v;
    return 1;
}

/* "num:den" with both positive; otherwise leaves *rate alone. */
static void parse_rate(const char *tok, size_t len, double *rate)
{
    uint64_t num = 0, den = 0;
    size_t i = 0;
    int digits = 0;

    for (; i < len && tok[i] >= '0' && tok[i] <= '9' && digits < 18; i++, digits++)
        num = num * 10 + (uint64_t)(tok[i] - '0');
    if (digits == 0 || i >= len || tok[i] != ':')
        return;
    i++;
    digits = 0;
    for (; i < len && tok[i] >= '0' && tok[i] <= '9' && digits < 18; i++, digits++)
        den = den * 10 + (uint64_t)(tok[i] - '0');
    if (digits == 0 || i != len || num == 0 || den == 0)
        return;
    *rate = (double)num / (double)den;
}

/* Bytes of one frame for a chroma tag; 0 when the tag is not supported.
 * Subsampled planes round up, so even sizes give exactly w*h*3/2 and w*h*2. */
static int64_t frame_bytes(const char *chroma, int64_t w, int64_t h)
{
    int64_t cw = (w + 1) / 2, ch = (h + 1) / 2;

    if (strcmp(chroma, "420jpeg") == 0 || strcmp(chroma, "420paldv") == 0 ||
        strcmp(chroma, "420mpeg2") == 0 || strcmp(chroma, "420") == 0)
        return w * h + 2 * cw * ch;
    if (strcmp(chroma, "422") == 0)
        return w * h + 2 * cw * h;
    if (strcmp(chroma, "444") == 0)
        return w * h * 3;
    if (strcmp(chroma, "mono") == 0)
        return w * h;
    return 0;
}

/* Reads the header line and walks the frames. Returns 0, or a custom code
 * (with *sys set) on failure. Fills the source part of S only on success. */
static uint32_t read_source(FILE *f, int64_t file_size, uint64_t *sys)
{
    char header[HEADER_MAX + 1];
    size_t hlen = 0;
    int c;
    int32_t w = 0, h = 0;
    double rate = 25.0;
    char chroma[16] = "420";
    int64_t fsize, pos, count = 0, cap = 0;
    int64_t *offsets = NULL;

    *sys = 0;
    while ((c = getc(f)) != EOF) {
        if (hlen >= HEADER_MAX)
            return E_UNSUPPORTED_FORMAT;
        header[hlen++] = (char)c;
        if (c == '\n')
            break;
    }
    if (ferror(f)) {
        *sys = errno ? (uint64_t)errno : EIO;
        return E_OPEN_FAILED;
    }
    if (hlen == 0 || header[hlen - 1] != '\n')
        return E_UNSUPPORTED_FORMAT;
    header[hlen] = '\0';
    if (hlen < 10 || memcmp(header, "YUV4MPEG2 ", 10) != 0)
        return E_UNSUPPORTED_FORMAT;

    for (size_t i = 10; i < hlen - 1;) {
        size_t start, len;
        while (i < hlen - 1 && header[i] == ' ')
            i++;
        start = i;
        while (i < hlen - 1 && header[i] != ' ')
            i++;
        len = i - start;
        if (len == 0)
            continue;
        switch (header[start]) {
        case 'W':
            if (!parse_dimension(header + start + 1, len - 1, &w))
                return E_UNSUPPORTED_FORMAT;
            break;
        case 'H':
            if (!parse_dimension(header + start + 1, len - 1, &h))
                return E_UNSUPPORTED_FORMAT;
            break;
        case 'F':
            parse_rate(header + start + 1, len - 1, &rate);
            break;
        case 'C':
            if (len - 1 >= sizeof chroma)
                return E_UNSUPPORTED_FORMAT;
            memcpy(chroma, header + start + 1, len - 1);
            chroma[len - 1] = '\0';
            break;
        default:
            break;                  /* I, A, X and others: ignored */
        }
    }
    if (w == 0 || h == 0)
        return E_UNSUPPORTED_FORMAT;
    fsize = frame_bytes(chroma, w, h);
    if (fsize == 0)
        return E_UNSUPPORTED_FORMAT;

    /* Frames: "FRAME" [params] '\n' then fsize bytes; stop at the first incomplete one. */
    pos = (int64_t)hlen;
    for (;;) {
        char marker[5];
        int64_t data;

        if (fseeko(f, (off_t)pos, SEEK_SET) != 0)
            break;
        if (fread(marker, 1, 5, f) != 5 || memcmp(marker, "FRAME", 5) != 0)
            break;
        data = pos + 5;
        c = getc(f);
        data++;
        if (c == ' ') {
            int64_t n = 0;
            while ((c = getc(f)) != EOF && c != '\n' && n < FRAME_PARAMS_MAX) {
                n++;
                data++;
            }
            if (c != '\n')
                break;
            data++;
        } else if (c != '\n') {
            break;
        }
        if (data > file_size || file_size - data < fsize)
            break;
        if (count == cap) {
            int64_t ncap = cap ? cap * 2 : 64;
            int64_t *grown = realloc(offsets, (size_t)ncap * sizeof *offsets);
            if (grown == NULL) {
                free(offsets);
                *sys = ENOMEM;
                return E_OPEN_FAILED;
            }
            offsets = grown;
            cap = ncap;
        }
        offsets[count++] = data;
        pos = data + fsize;
    }
    if (ferror(f)) {
        free(offsets);
        *sys = errno ? (uint64_t)errno : EIO;
        return E_OPEN_FAILED;
    }
    if (count == 0) {
        free(offsets);
        return E_UNSUPPORTED_FORMAT;
    }

    memcpy(S.header, header, hlen + 1);
    S.header_len = hlen;
    S.width = w;
    S.height = h;
    S.frame_rate = rate;
    memcpy(S.chroma, chroma, sizeof chroma);
    S.frame_size = fsize;
    S.frame_count = count;
    S.frame_offsets = offsets;
    return 0;
}

/* ---- Exports ---- */

#define EXPORT __attribute__((visibility("default")))
/* The second name of a procedure: the same function under another symbol. */
#define ALIAS(second, first) \
    extern __typeof__(first) second __attribute__((visibility("default"), alias(#first)))

/* start(asPrimaryServer) */
EXPORT uint32_t s12772(int asPrimaryServer)
{
    if (S.started)
        return fail(E_ALREADY_STARTED, 0);
    reset_state();
    S.primary = asPrimaryServer != 0;
    S.started = 1;
    return 0;
}
ALIAS(s12808, s12772);

/* stop() */
EXPORT uint32_t s12844(void)
{
    REQUIRE_STARTED();
    if (is_busy()) {
        atomic_store(&S.stop_request, 1);
        if (converting_here)        /* from the conversion's own callback */
            return fail(E_BUSY, 0);
        while (is_busy()) {
            struct timespec ts = { 0, 1000000 };
            nanosleep(&ts, NULL);
        }
    }
    reset_state();                  /* closes the source; started = 0 */
    return 0;
}
ALIAS(s12878, s12844);

/* isStarted(int* started) */
EXPORT uint32_t s12912(int *started)
{
    REQUIRE_ARG(started);
    *started = S.started;
    return 0;
}
ALIAS(s12946, s12912);

/* isBusy(int* busy) */
EXPORT uint32_t s12980(int *busy)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(busy);
    *busy = is_busy();
    return 0;
}
ALIAS(s13008, s12980);

/* lastError(uint64_t* system, uint64_t* custom) */
EXPORT uint32_t s13036(uint64_t *systemErrorCode, uint64_t *customErrorCode)
{
    if (systemErrorCode != NULL)
        *systemErrorCode = S.error_system;
    if (customErrorCode != NULL)
        *customErrorCode = S.error_custom;
    return 0;
}
ALIAS(s13076, s13036);

/* getPrimaryKey(KeyToBindWithPrimaryServer*) */
EXPORT uint32_t s13116(KeyToBindWithPrimaryServer *key)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(key);
    key->key = (uint64_t)(uintptr_t)&S;
    return 0;
}

/* getSlaveKey(KeyToBindWithSlaveServer*) */
EXPORT uint32_t s13178(KeyToBindWithSlaveServer *key)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(key);
    key->key = (uint64_t)(uintptr_t)&S;
    return 0;
}

/* bindSlaveKey(KeyToBindWithSlaveServer) */
EXPORT uint32_t s13236(KeyToBindWithSlaveServer key)
{
    REQUIRE_STARTED();
    if (key.key == 0)
        return fail(E_INVALID_ARGUMENT, 0);
    S.peer = (Server *)(uintptr_t)key.key;
    return 0;
}

/* bindPrimaryKey(KeyToBindWithPrimaryServer) */
EXPORT uint32_t s13278(KeyToBindWithPrimaryServer key)
{
    REQUIRE_STARTED();
    if (key.key == 0)
        return fail(E_INVALID_ARGUMENT, 0);
    S.peer = (Server *)(uintptr_t)key.key;
    return 0;
}

/* compressorsCount(uint32_t*) */
EXPORT uint32_t s14302(uint32_t *count)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(count);
    *count = 1;
    return 0;
}

/* getCompressor(index, MediaCompressorOptions*) */
EXPORT uint32_t s14344(uint32_t index, MediaCompressorOptions *c)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(c);
    if (index != 0)
        return fail(E_INVALID_ARGUMENT, 0);
    c->id = COMPRESSOR_ID;
    put_text(c->name, 64, "YUV4MPEG2");
    put_text(c->desc, 128, "Uncompressed YUV4MPEG2 writer");
    return 0;
}

/* setCompressor(id) */
EXPORT uint32_t s14468(uint64_t id)
{
    REQUIRE_STARTED();
    if (id != COMPRESSOR_ID)
        return fail(E_INVALID_ARGUMENT, 0);
    S.compressor = id;
    return 0;
}

/* isOpened(int*) */
EXPORT uint32_t s14508(int *opened)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(opened);
    *opened = S.opened;
    return 0;
}
ALIAS(s14546, s14508);

/* open(path) */
EXPORT uint32_t s14584(const uint16_t *path)
{
    int err = 0;
    char *path8;
    FILE *f;
    struct stat st;
    uint64_t sys;
    uint32_t rc;

    REQUIRE_STARTED();
    if (is_busy())
        return fail(E_BUSY, 0);
    if (S.opened)
        return fail(E_ALREADY_OPENED, 0);
    REQUIRE_ARG(path);

    path8 = utf16_to_utf8(path, &err);
    if (path8 == NULL)
        return err == ENOMEM ? fail(E_OPEN_FAILED, ENOMEM) : fail(E_INVALID_ARGUMENT, (uint64_t)err);
    f = fopen(path8, "rb");
    if (f == NULL) {
        err = errno;
        free(path8);
        return fail(E_OPEN_FAILED, (uint64_t)err);
    }
    if (fstat(fileno(f), &st) != 0)
        err = errno;
    else if (S_ISDIR(st.st_mode))
        err = EISDIR;
    if (err != 0) {
        fclose(f);
        free(path8);
        return fail(E_OPEN_FAILED, (uint64_t)err);
    }
    rc = read_source(f, (int64_t)st.st_size, &sys);
    if (rc != 0) {
        fclose(f);
        free(path8);
        return fail(rc, sys);
    }

    S.path16_len = utf16_length(path);
    S.path16 = malloc((S.path16_len + 1) * sizeof *S.path16);
    if (S.path16 == NULL) {
        fclose(f);
        free(path8);
        close_source();
        return fail(E_OPEN_FAILED, ENOMEM);
    }
    memcpy(S.path16, path, (S.path16_len + 1) * sizeof *S.path16);
    S.path8 = path8;
    S.file = f;
    S.range_start = 0;
    S.range_end = S.frame_count - 1;
    S.current_frame = 0;
    S.opened = 1;
    return 0;
}
ALIAS(s14614, s14584);

/* close() */
EXPORT uint32_t s14644(void)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    if (is_busy())
        return fail(E_BUSY, 0);
    close_source();
    return 0;
}
ALIAS(s14676, s14644);

/* getFileName(buffer, size): size in/out in UTF-16 units with the terminator */
EXPORT uint32_t s14708(uint16_t *buffer, uint32_t *size)
{
    uint32_t needed;

    REQUIRE_STARTED();
    REQUIRE_OPENED();
    REQUIRE_ARG(size);
    needed = (uint32_t)(S.path16_len + 1);
    if (buffer == NULL || *size < needed) {
        *size = needed;
        return fail(E_INVALID_ARGUMENT, 0);
    }
    memcpy(buffer, S.path16, needed * sizeof *buffer);
    *size = needed;
    return 0;
}
ALIAS(s14756, s14708);

/* getMediaFileOptions(MediaFileOptions*) */
EXPORT uint32_t s17110(MediaFileOptions *o)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    REQUIRE_ARG(o);
    o->firstVideoFramePos = 0;
    o->lastVideoFramePos = S.frame_count - 1;
    return 0;
}
ALIAS(s17152, s17110);

/* videoStreamsCount(uint32_t*) */
EXPORT uint32_t s17194(uint32_t *n)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    REQUIRE_ARG(n);
    *n = 1;
    return 0;
}
ALIAS(s17238, s17194);

/* getVideoStream(index, VideoStreamOptions*) */
EXPORT uint32_t s17282(uint32_t index, VideoStreamOptions *v)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    REQUIRE_ARG(v);
    if (index != 0)
        return fail(E_INVALID_ARGUMENT, 0);
    put_text(v->codec.name, 64, "YUV4MPEG2");
    put_text(v->codec.desc, 128, S.chroma);
    v->width = S.width;
    v->height = S.height;
    v->frameRate = S.frame_rate;
    return 0;
}
ALIAS(s17342, s17282);

/* audioStreamsCount(uint32_t*): YUV4MPEG2 has no audio */
EXPORT uint32_t s17402(uint32_t *n)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    REQUIRE_ARG(n);
    *n = 0;
    return 0;
}
ALIAS(s17446, s17402);

/* getAudioStream(index, AudioStreamOptions*): there is no stream at any index */
EXPORT uint32_t s17490(uint32_t index, AudioStreamOptions *a)
{
    (void)index;
    (void)a;
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    return fail(E_INVALID_ARGUMENT, 0);
}
ALIAS(s17550, s17490);

/* initInputWindow(hwnd, w, h) */
EXPORT uint32_t s14884(uint64_t hwnd, int32_t w, int32_t h)
{
    REQUIRE_STARTED();
    S.input_hwnd = hwnd;
    S.input_w = w;
    S.input_h = h;
    return 0;
}
ALIAS(s14938, s14884);

/* initOutputWindow(hwnd, w, h) */
EXPORT uint32_t s14992(uint64_t hwnd, int32_t w, int32_t h)
{
    REQUIRE_STARTED();
    S.output_hwnd = hwnd;
    S.output_w = w;
    S.output_h = h;
    return 0;
}

/* resetInputFrameSize(w, h, recalc) */
EXPORT uint32_t s15048(int32_t w, int32_t h, int recalc)
{
    REQUIRE_STARTED();
    if (w < 0 || h < 0)
        return fail(E_INVALID_ARGUMENT, 0);
    S.input_frame_w = w;
    S.input_frame_h = h;
    S.input_recalc = recalc != 0;
    return 0;
}
ALIAS(s15100, s15048);

/* resetOutputFrameSize(w, h, recalc) */
EXPORT uint32_t s15152(int32_t w, int32_t h, int recalc)
{
    REQUIRE_STARTED();
    if (w < 0 || h < 0)
        return fail(E_INVALID_ARGUMENT, 0);
    S.output_frame_w = w;
    S.output_frame_h = h;
    S.output_recalc = recalc != 0;
    return 0;
}

/* showInputFrame(show) */
EXPORT uint32_t s15206(int show)
{
    REQUIRE_STARTED();
    S.show_input = show != 0;
    return 0;
}
ALIAS(s15248, s15206);

/* showOutputFrame(show) */
EXPORT uint32_t s15290(int show)
{
    REQUIRE_STARTED();
    S.show_output = show != 0;
    return 0;
}

/* repaintInput() - counted, nothing is drawn */
EXPORT uint32_t s15334(void)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    S.input_repaints++;
    return 0;
}
ALIAS(s15382, s15334);

/* repaintOutput() */
EXPORT uint32_t s15430(void)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();   /* the program repaints and copies the output with the first source alone */
    S.output_repaints++;
    return 0;
}

/* forceRepaintInput() */
EXPORT uint32_t s15546(void)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    S.input_forced_repaints++;
    return 0;
}
ALIAS(s15604, s15546);

/* forceRepaintOutput() */
EXPORT uint32_t s15662(void)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();   /* the program repaints and copies the output with the first source alone */
    S.output_forced_repaints++;
    return 0;
}

/* copyInputFrame() - nothing is put on a clipboard */
EXPORT uint32_t s15798(void)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    S.input_copies++;
    return 0;
}
ALIAS(s15858, s15798);

/* copyOutputFrame() */
EXPORT uint32_t s15918(void)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();   /* the program repaints and copies the output with the first source alone */
    S.output_copies++;
    return 0;
}

/* keepInputAspectRatio(keep) */
EXPORT uint32_t s15980(int keep)
{
    REQUIRE_STARTED();
    S.keep_input_ar = keep != 0;
    return 0;
}
ALIAS(s16052, s15980);

/* keepOutputAspectRatio(keep) */
EXPORT uint32_t s16124(int keep)
{
    REQUIRE_STARTED();
    S.keep_output_ar = keep != 0;
    return 0;
}

/* requestInputFrame(frame) */
EXPORT uint32_t s16198(int64_t frame)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    S.current_frame = clamp_frame(frame);
    return 0;
}
ALIAS(s16246, s16198);

/* requestInputFrameEx(exactFrame, forceUpdate, frame) */
EXPORT uint32_t s16294(int exactFrame, int forceUpdate, int64_t frame)
{
    (void)exactFrame;
    (void)forceUpdate;
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    S.current_frame = clamp_frame(frame);
    return 0;
}
ALIAS(s16346, s16294);

/* requestOutputFrame(frame) */
EXPORT uint32_t s16398(int64_t frame)
{
    uint32_t rc;
    REQUIRE_STARTED();
    if ((rc = check_output()) != 0)
        return rc;
    S.current_frame = clamp_frame(frame);
    return 0;
}

/* getCurrentInputFrame(int64_t*) */
EXPORT uint32_t s16502(int64_t *frame)
{
    REQUIRE_STARTED();
    REQUIRE_OPENED();
    REQUIRE_ARG(frame);
    *frame = S.current_frame;
    return 0;
}
ALIAS(s16556, s16502);

/* setFrameRange(start, end) */
EXPORT uint32_t s16666(int64_t start, int64_t end)
{
    REQUIRE_STARTED();
    if (is_busy())
        return fail(E_BUSY, 0);
    REQUIRE_OPENED();
    if (start < 0 || start > end || end > S.frame_count - 1)
        return fail(E_INVALID_ARGUMENT, 0);
    S.range_start = start;
    S.range_end = end;
    S.current_frame = clamp_frame(S.current_frame);
    return 0;
}
ALIAS(s16728, s16666);

/* getSwap(int*) */
EXPORT uint32_t s17610(int *swap)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(swap);
    *swap = S.swap;
    return 0;
}

/* setSwap(swap) */
EXPORT uint32_t s17660(int swap)
{
    REQUIRE_STARTED();
    S.swap = swap != 0;
    return 0;
}

/* methodsCount(uint32_t*) */
EXPORT uint32_t s17814(uint32_t *n)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(n);
    *n = METHODS_COUNT;
    return 0;
}

/* methodIdAt(index, int32_t*) */
EXPORT uint32_t s17864(uint32_t index, int32_t *id)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(id);
    if (index >= METHODS_COUNT)
        return fail(E_INVALID_ARGUMENT, 0);
    *id = anaglyph_methods[index];
    return 0;
}

/* getMethod(int32_t*) */
EXPORT uint32_t s17710(int32_t *id)
{
    REQUIRE_STARTED();
    REQUIRE_ARG(id);
    *id = S.method;
    return 0;
}

/* selectMethod(id) */
EXPORT uint32_t s17762(int32_t id)
{
    REQUIRE_STARTED();
    for (uint32_t i = 0; i < METHODS_COUNT; i++) {
        if (anaglyph_methods[i] == id) {
            S.method = id;
            return 0;
        }
    }
    return fail(E_INVALID_ARGUMENT, 0);
}

/* Whether the open file f is the file that st describes. */
static int is_same_file(const struct stat *st, FILE *f)
{
    struct stat fs;
    return fstat(fileno(f), &fs) == 0 && fs.st_dev == st->st_dev && fs.st_ino == st->st_ino;
}

/* Writes the output file; runs with the busy flag set. */
static uint32_t write_output(const char *out_path, FileConversionCallbackOptions options)
{
    struct stat so;
    FILE *out;
    char *buf;
    int64_t total = S.range_end - S.range_start + 1;
    size_t chunk = S.frame_size < COPY_CHUNK ? (size_t)S.frame_size : COPY_CHUNK;
    int err;
    uint32_t rc = 0;
    uint64_t sys = 0;

    /* Never write over either source of the conversion. */
    if (stat(out_path, &so) == 0 && (is_same_file(&so, S.file) || is_same_file(&so, S.peer->file)))
        return fail(E_INVALID_ARGUMENT, 0);

    buf = malloc(chunk);
    if (buf == NULL)
        return fail(E_WRITE_FAILED, ENOMEM);
    out = fopen(out_path, "wb");
    if (out == NULL) {
        err = errno;
        free(buf);
        return fail(E_WRITE_FAILED, (uint64_t)err);
    }
    if (fwrite(S.header, 1, S.header_len, out) != S.header_len) {
        rc = E_WRITE_FAILED;
        sys = errno ? (uint64_t)errno : EIO;
    }

    for (int64_t i = 0; rc == 0 && i < total; i++) {
        int64_t left = S.frame_size;

        if (atomic_load(&S.stop_request)) {
            rc = E_CANCELLED;
            break;
        }
        if (fwrite("FRAME\n", 1, 6, out) != 6) {
            rc = E_WRITE_FAILED;
            sys = errno ? (uint64_t)errno : EIO;
            break;
        }
        if (fseeko(S.file, (off_t)S.frame_offsets[S.range_start + i], SEEK_SET) != 0) {
            rc = E_OPEN_FAILED;
            sys = errno ? (uint64_t)errno : EIO;
            break;
        }
        while (left > 0) {
            size_t want = left < (int64_t)chunk ? (size_t)left : chunk;
            errno = 0;
            if (fread(buf, 1, want, S.file) != want) {
                rc = E_OPEN_FAILED;     /* the source shrank or cannot be read */
                sys = errno ? (uint64_t)errno : EIO;
                break;
            }
            if (fwrite(buf, 1, want, out) != want) {
                rc = E_WRITE_FAILED;
                sys = errno ? (uint64_t)errno : EIO;
                break;
            }
            left -= (int64_t)want;
        }
        if (rc != 0)
            break;
        if (options.onProgress != NULL)
            options.onProgress((int32_t)((i + 1) * 100 / total));
    }
    free(buf);

    if (fclose(out) != 0 && rc == 0) {
        rc = E_WRITE_FAILED;
        sys = errno ? (uint64_t)errno : EIO;
    }
    if (rc != 0) {
        unlink(out_path);
        return fail(rc, sys);
    }
    return 0;
}

/* convert(outputPath, FileConversionCallbackOptions by value) */
EXPORT uint32_t s14804(const uint16_t *outputPath, FileConversionCallbackOptions options)
{
    int expected = 0;
    int err = 0;
    char *out_path;
    uint32_t rc;

    REQUIRE_STARTED();
    if (!atomic_compare_exchange_strong(&S.busy, &expected, 1))
        return fail(E_BUSY, 0);
    atomic_store(&S.stop_request, 0);

    if (!S.opened)
        rc = fail(E_NOT_OPENED, 0);
    else if (S.peer == NULL)
        rc = fail(E_NOT_BOUND, 0);
    else if (!S.peer->opened)
        rc = fail(E_NOT_OPENED, 0);
    else if (outputPath == NULL)
        rc = fail(E_INVALID_ARGUMENT, 0);
    else if ((out_path = utf16_to_utf8(outputPath, &err)) == NULL)
        rc = err == ENOMEM ? fail(E_WRITE_FAILED, ENOMEM) : fail(E_INVALID_ARGUMENT, (uint64_t)err);
    else {
        converting_here = 1;
        rc = write_output(out_path, options);
        converting_here = 0;
        free(out_path);
    }

    atomic_store(&S.busy, 0);
    return rc;
}

/* stopConversion() */
EXPORT uint32_t s14834(void)
{
    REQUIRE_STARTED();
    if (is_busy())
        atomic_store(&S.stop_request, 1);
    return 0;
}
