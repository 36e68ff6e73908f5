/* Stand-in for the Windows winmm.dll MIDI functions that NAudio's MidiIn and MidiOut call
 * (NAudio.Midi.MidiInterop). Mono loads it through NAudio.dll.config (dllmap winmm.dll).
 *
 * One input port and one output port. The output port appends each message it is sent to the
 * file named by MIDI_OUT_LOG (stderr when unset) as one line of uppercase hex bytes ("90 3C 40").
 * The input port, once started, reads lines of hex bytes from the file or FIFO named by
 * MIDI_IN_FILE and hands each one to the callback as MIM_DATA.
 */
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_ALLOCATED 4
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_INVALPARAM 11

#define MIM_DATA 0x3C3
#define MHDR_PREPARED 2

typedef void (*midi_callback)(void *handle, int msg, void *instance, void *p1, void *p2);

/* NAudio's MidiInCapabilities and MidiOutCapabilities as Mono marshals them (CharSet.Auto is
 * 1-byte chars there): 44 and 52 bytes. */
struct midi_in_caps
{
    uint16_t wMid;
    uint16_t wPid;
    uint32_t vDriverVersion;
    char szPname[32];
    uint32_t dwSupport;
};

struct midi_out_caps
{
    uint16_t wMid;
    uint16_t wPid;
    uint32_t vDriverVersion;
    char szPname[32];
    uint16_t wTechnology;
    uint16_t wVoices;
    uint16_t wNotes;
    uint16_t wChannelMask;
    uint32_t dwSupport;
};

/* NAudio's MidiInterop.MIDIHDR: 120 bytes on a 64-bit system. */
struct midi_hdr
{
    unsigned char *lpData;
    uint32_t dwBufferLength;
    uint32_t dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags;
    struct midi_hdr *lpNext;
    uintptr_t reserved;
    uint32_t dwOffset;
    uintptr_t dwReserved[8];
};

struct midi_in_port
{
    int open;
    volatile int running;
    midi_callback callback;
    void *instance;
    int fd;
    char line[1024];
    size_t length;
    pthread_t thread;
    struct timespec started;
};

struct midi_out_port
{
    int open;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct midi_in_port in_port = { .fd = -1 };
static struct midi_out_port out_port;

/* Output */

static void write_hex_line(const unsigned char *data, size_t count)
{
    static const char digits[] = "0123456789ABCDEF";
    char *line = malloc(count * 3 + 1);
    const char *path = getenv("MIDI_OUT_LOG");
    size_t i;
    int fd;

    if (line == NULL)
        return;
    for (i = 0; i < count; i++)
    {
        line[i * 3] = digits[data[i] >> 4];
        line[i * 3 + 1] = digits[data[i] & 15];
        line[i * 3 + 2] = i + 1 < count ? ' ' : '\n';
    }
    if (count == 0)
        line[0] = '\n';

    fd = path != NULL ? open(path, O_WRONLY | O_APPEND | O_CREAT, 0644) : 2;
    if (fd >= 0)
    {
        /* One write per line, so lines from several threads do not interleave. */
        if (write(fd, line, count > 0 ? count * 3 : 1) < 0)
        {
            /* nothing to do: a lost log line is not reported to NAudio */
        }
        if (fd != 2)
            close(fd);
    }
    free(line);
}

/* Number of bytes of a short message, from its status byte. */
static int short_message_length(unsigned char status)
{
    if (status < 0x80)
        return 3;
    if (status < 0xC0 || (status >= 0xE0 && status < 0xF0) || status == 0xF2)
        return 3;
    if (status < 0xE0 || status == 0xF1 || status == 0xF3)
        return 2;
    return 1;
}

int midiOutGetNumDevs(void)
{
    return 1;
}

int midiOutGetDevCaps(uintptr_t device, struct midi_out_caps *caps, int size)
{
    if (device != 0)
        return MMSYSERR_BADDEVICEID;
    if (caps == NULL || size < (int)sizeof(struct midi_out_caps))
        return MMSYSERR_INVALPARAM;
    memset(caps, 0, sizeof(struct midi_out_caps));
    caps->wMid = 1;
    caps->wPid = 2;
    caps->vDriverVersion = 0x100;
    strcpy(caps->szPname, "MIDI Out stand-in");
    caps->wTechnology = 1; /* MOD_MIDIPORT */
    caps->wChannelMask = 0xFFFF;
    return MMSYSERR_NOERROR;
}

int midiOutOpen(void **handle, uintptr_t device, midi_callback callback, void *instance, int flags)
{
    int result = MMSYSERR_NOERROR;

    (void)callback;
    (void)instance;
    (void)flags;
    if (device != 0)
        return MMSYSERR_BADDEVICEID;
    pthread_mutex_lock(&lock);
    if (out_port.open)
        result = MMSYSERR_ALLOCATED;
    else
    {
        out_port.open = 1;
        *handle = &out_port;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int midiOutClose(void *handle)
{
    if (handle != &out_port)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&lock);
    out_port.open = 0;
    pthread_mutex_unlock(&lock);
    return MMSYSERR_NOERROR;
}

int midiOutReset(void *handle)
{
    return handle == &out_port ? MMSYSERR_NOERROR : MMSYSERR_INVALHANDLE;
}

int midiOutShortMsg(void *handle, int message)
{
    unsigned char bytes[3];

    if (handle != &out_port || !out_port.open)
        return MMSYSERR_INVALHANDLE;
    bytes[0] = message & 0xFF;
    bytes[1] = (message >> 8) & 0xFF;
    bytes[2] = (message >> 16) & 0xFF;
    write_hex_line(bytes, short_message_length(bytes[0]));
    return MMSYSERR_NOERROR;
}

int midiOutPrepareHeader(void *handle, struct midi_hdr *header, int size)
{
    (void)size;
    if (handle != &out_port)
        return MMSYSERR_INVALHANDLE;
    header->dwFlags |= MHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

int midiOutUnprepareHeader(void *handle, struct midi_hdr *header, int size)
{
    (void)size;
    if (handle != &out_port)
        return MMSYSERR_INVALHANDLE;
    header->dwFlags &= ~MHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

/* The whole buffer is written before returning: NAudio frees it right after this call. */
int midiOutLongMsg(void *handle, struct midi_hdr *header, int size)
{
    (void)size;
    if (handle != &out_port || !out_port.open)
        return MMSYSERR_INVALHANDLE;
    write_hex_line(header->lpData, header->dwBufferLength);
    return MMSYSERR_NOERROR;
}

/* Input */

int midiInGetNumDevs(void)
{
    return 1;
}

int midiInGetDevCaps(uintptr_t device, struct midi_in_caps *caps, int size)
{
    if (device != 0)
        return MMSYSERR_BADDEVICEID;
    if (caps == NULL || size < (int)sizeof(struct midi_in_caps))
        return MMSYSERR_INVALPARAM;
    memset(caps, 0, sizeof(struct midi_in_caps));
    caps->wMid = 1;
    caps->wPid = 1;
    caps->vDriverVersion = 0x100;
    strcpy(caps->szPname, "MIDI In stand-in");
    return MMSYSERR_NOERROR;
}

int midiInOpen(void **handle, uintptr_t device, midi_callback callback, void *instance, int flags)
{
    int result = MMSYSERR_NOERROR;

    (void)flags;
    if (device != 0)
        return MMSYSERR_BADDEVICEID;
    pthread_mutex_lock(&lock);
    if (in_port.open)
        result = MMSYSERR_ALLOCATED;
    else
    {
        in_port.open = 1;
        in_port.callback = callback;
        in_port.instance = instance;
        *handle = &in_port;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

/* Packs a line of up to 3 hex bytes as winmm does (status | d1 << 8 | d2 << 16); -1 when the
 * line is empty, not hex, or longer than a short message. */
static long parse_line(const char *line)
{
    long packed = 0;
    int count = 0;
    char *end;

    for (;;)
    {
        unsigned long value;

        while (*line == ' ' || *line == '\t' || *line == '\r')
            line++;
        if (*line == '\0')
            break;
        value = strtoul(line, &end, 16);
        if (end == line || value > 0xFF || count == 3)
            return -1;
        packed |= (long)value << (8 * count);
        count++;
        line = end;
    }
    return count > 0 ? packed : -1;
}

static void deliver(const char *line)
{
    long packed = parse_line(line);
    struct timespec now;
    long ms;

    if (packed < 0)
        return;
    clock_gettime(CLOCK_MONOTONIC, &now);
    ms = (now.tv_sec - in_port.started.tv_sec) * 1000 + (now.tv_nsec - in_port.started.tv_nsec) / 1000000;
    in_port.callback(&in_port, MIM_DATA, in_port.instance, (void *)packed, (void *)ms);
}

/* Follows MIDI_IN_FILE like "tail -f": lines appended to a file, or written to a FIFO, are
 * delivered as they arrive. The file is kept open across Stop and Start, so a line is
 * delivered once. */
static void *read_input(void *arg)
{
    const char *path = getenv("MIDI_IN_FILE");

    (void)arg;
    while (in_port.running)
    {
        char c;
        ssize_t n;

        if (in_port.fd < 0 && path != NULL)
            in_port.fd = open(path, O_RDONLY | O_NONBLOCK);
        n = in_port.fd >= 0 ? read(in_port.fd, &c, 1) : 0;
        if (n <= 0)
        {
            usleep(5000);
            continue;
        }
        if (c == '\n')
        {
            in_port.line[in_port.length] = '\0';
            in_port.length = 0;
            deliver(in_port.line);
        }
        else if (in_port.length < sizeof(in_port.line) - 1)
            in_port.line[in_port.length++] = c;
    }
    return NULL;
}

int midiInStart(void *handle)
{
    int result = MMSYSERR_NOERROR;

    if (handle != &in_port)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&lock);
    if (!in_port.open)
        result = MMSYSERR_INVALHANDLE;
    else if (!in_port.running)
    {
        in_port.running = 1;
        clock_gettime(CLOCK_MONOTONIC, &in_port.started);
        if (pthread_create(&in_port.thread, NULL, read_input, NULL) != 0)
        {
            in_port.running = 0;
            result = MMSYSERR_INVALPARAM;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int midiInStop(void *handle)
{
    if (handle != &in_port)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&lock);
    if (in_port.running)
    {
        in_port.running = 0;
        pthread_join(in_port.thread, NULL);
    }
    pthread_mutex_unlock(&lock);
    return MMSYSERR_NOERROR;
}

int midiInReset(void *handle)
{
    return midiInStop(handle);
}

int midiInClose(void *handle)
{
    if (handle != &in_port)
        return MMSYSERR_INVALHANDLE;
    midiInStop(handle);
    pthread_mutex_lock(&lock);
    if (in_port.fd >= 0)
        close(in_port.fd);
    in_port.fd = -1;
    in_port.length = 0;
    in_port.open = 0;
    in_port.callback = NULL;
    pthread_mutex_unlock(&lock);
    return MMSYSERR_NOERROR;
}
