/*
 * Stand-in for the PC/SC smart-card service (winscard.dll) that frmNfcReaderSelection calls.
 * It is not a card service: it reports the readers listed in the text file named by the
 * environment variable PCSC_READERS_FILE, read again at each call.
 *
 * One reader a line. "Name|unavailable" reports SCARD_STATE_UNAVAILABLE, "Name|present" a card
 * in the reader (SCARD_STATE_PRESENT), a plain "Name" an empty reader (SCARD_STATE_EMPTY).
 * No file: SCARD_E_NO_SERVICE. A file with no reader: SCARD_E_NO_READERS_AVAILABLE.
 *
 * Layouts follow the program's declarations: DWORD and LONG are 32-bit, strings are UTF-8
 * (Mono marshals CharSet.Auto so on Unix), SCARD_READERSTATE ends in a 36-byte rgbAtr.
 * Build: gcc -shared -fPIC -o stubs/winscard/libwinscard.so stubs/winscard/winscard.c
 * Mono finds it for DllImport("winscard.dll") with LD_LIBRARY_PATH=stubs/winscard.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SCARD_S_SUCCESS 0
#define SCARD_E_INVALID_HANDLE ((int32_t)0x80100003)
#define SCARD_E_INSUFFICIENT_BUFFER ((int32_t)0x80100008)
#define SCARD_E_NO_SERVICE ((int32_t)0x8010001D)
#define SCARD_E_NO_READERS_AVAILABLE ((int32_t)0x8010002E)

#define SCARD_STATE_CHANGED 0x00000002
#define SCARD_STATE_UNKNOWN 0x00000004
#define SCARD_STATE_UNAVAILABLE 0x00000008
#define SCARD_STATE_EMPTY 0x00000010
#define SCARD_STATE_PRESENT 0x00000020

#define MAX_READERS 64
#define MAX_NAME 256
#define CONTEXT_HANDLE ((intptr_t)0x5C5C)

typedef struct
{
    const char *szReader;
    void *pvUserData;
    uint32_t dwCurrentState;
    uint32_t dwEventState;
    uint32_t cbAtr;
    unsigned char rgbAtr[36];
} SCARD_READERSTATE;

typedef struct
{
    char name[MAX_NAME];
    uint32_t state;
} reader;

/* Reads the readers file; returns the number of readers, or -1 when there is no file. */
static int read_readers(reader *readers)
{
    const char *path = getenv("PCSC_READERS_FILE");
    FILE *file = path ? fopen(path, "r") : NULL;
    char line[MAX_NAME + 32];
    int count = 0;

    if (!file)
        return -1;
    while (count < MAX_READERS && fgets(line, sizeof line, file))
    {
        char *mark;
        line[strcspn(line, "\r\n")] = '\0';
        if (line[0] == '\0')
            continue;
        readers[count].state = SCARD_STATE_EMPTY;
        mark = strchr(line, '|');
        if (mark)
        {
            *mark++ = '\0';
            if (strcmp(mark, "unavailable") == 0)
                readers[count].state = SCARD_STATE_UNAVAILABLE;
            else if (strcmp(mark, "present") == 0)
                readers[count].state = SCARD_STATE_PRESENT;
        }
        snprintf(readers[count].name, MAX_NAME, "%.255s", line);
        count++;
    }
    fclose(file);
    return count;
}

int32_t SCardEstablishContext(uint32_t dwScope, const void *pvReserved1, const void *pvReserved2, intptr_t *phContext)
{
    reader readers[MAX_READERS];
    (void)dwScope; (void)pvReserved1; (void)pvReserved2;
    *phContext = 0;
    if (read_readers(readers) < 0)
        return SCARD_E_NO_SERVICE;
    *phContext = CONTEXT_HANDLE;
    return SCARD_S_SUCCESS;
}

int32_t SCardReleaseContext(intptr_t hContext)
{
    return hContext == CONTEXT_HANDLE ? SCARD_S_SUCCESS : SCARD_E_INVALID_HANDLE;
}

/* A null buffer asks for the length; the list is "A\0B\0\0", counted in chars. */
int32_t SCardListReaders(intptr_t hContext, const char *mszGroups, char *mszReaders, uint32_t *pcchReaders)
{
    reader readers[MAX_READERS];
    uint32_t needed = 1;
    int count, i;
    (void)mszGroups;

    if (hContext != CONTEXT_HANDLE)
        return SCARD_E_INVALID_HANDLE;
    count = read_readers(readers);
    if (count < 0)
        return SCARD_E_NO_SERVICE;
    if (count == 0)
        return SCARD_E_NO_READERS_AVAILABLE;
    for (i = 0; i < count; i++)
        needed += (uint32_t)strlen(readers[i].name) + 1;
    if (mszReaders == NULL)
    {
        *pcchReaders = needed;
        return SCARD_S_SUCCESS;
    }
    if (*pcchReaders < needed)
        return SCARD_E_INSUFFICIENT_BUFFER;
    for (i = 0; i < count; i++)
    {
        size_t length = strlen(readers[i].name) + 1;
        memcpy(mszReaders, readers[i].name, length);
        mszReaders += length;
    }
    *mszReaders = '\0';
    *pcchReaders = needed;
    return SCARD_S_SUCCESS;
}

/* Every state asked with a current state that differs from the file's is reported as changed. */
int32_t SCardGetStatusChange(intptr_t hContext, uint32_t dwTimeout, SCARD_READERSTATE *rgReaderStates, uint32_t cReaders)
{
    reader readers[MAX_READERS];
    int count, i;
    uint32_t r;
    (void)dwTimeout;

    if (hContext != CONTEXT_HANDLE)
        return SCARD_E_INVALID_HANDLE;
    count = read_readers(readers);
    if (count < 0)
        return SCARD_E_NO_SERVICE;
    for (r = 0; r < cReaders; r++)
    {
        uint32_t state = SCARD_STATE_UNKNOWN;
        for (i = 0; i < count; i++)
        {
            if (strcmp(readers[i].name, rgReaderStates[r].szReader) == 0)
                state = readers[i].state;
        }
        if (state != (rgReaderStates[r].dwCurrentState & ~SCARD_STATE_CHANGED))
            state |= SCARD_STATE_CHANGED;
        rgReaderStates[r].dwEventState = state;
        rgReaderStates[r].cbAtr = 0;
    }
    return SCARD_S_SUCCESS;
}
