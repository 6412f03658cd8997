/*
 * Stand-in for the vendor's native Int15 library: the BIOS is a device that can't be had here.
 * Built as libINT15_32.so and libINT15_64.so, the names that Framework.Library.Int15Wrapper imports.
 * It keeps the BIOS state in memory for the process; each function reads or changes it as its name says.
 */
#include <string.h>

static int serialPorts[2][2] = { { 1, 4 }, { 1, 3 } };
static unsigned char parallelPort = 0x03;
static char passwords[2][33];
static unsigned char bootSequence[17] = { 1, 2, 3, 4, 0xff };
static char assetTag[65];
static int fastBoot = 0;
static int d2d = 1;
static volatile int obrState = 0; /* 0 not pressed, 1 pressed, 2 OBR disabled */

void *GetSerialPortStatus(int index)
{
    return index >= 0 && index < 2 ? serialPorts[index] : NULL;
}

void *GetParallelPortStatus(void)
{
    return &parallelPort;
}

int IsBIOSPasswordExist(int level)
{
    return (level == 0 || level == 1) && passwords[level][0] != 0;
}

int SetBIOSPassword(int level, const char *password)
{
    if ((level != 0 && level != 1) || strlen(password) >= sizeof passwords[0])
        return 0;
    strcpy(passwords[level], password);
    return 1;
}

int CheckBIOSPassword(int level, const char *password)
{
    return IsBIOSPasswordExist(level) && strcmp(passwords[level], password) == 0;
}

int RemoveBIOSPassword(int level)
{
    if (!IsBIOSPasswordExist(level))
        return 0;
    passwords[level][0] = 0;
    return 1;
}

void *GetBootSequence(void)
{
    return bootSequence;
}

int SetBootSequenceNB(const unsigned char *sequence, int length)
{
    if (length < 0 || length >= (int)sizeof bootSequence || memchr(sequence, 0xff, length))
        return 0;
    memcpy(bootSequence, sequence, length);
    bootSequence[length] = 0xff;
    return 1;
}

void *GetAssetTag(void)
{
    return assetTag;
}

int SetAssetTag(const char *tag)
{
    if (strlen(tag) >= sizeof assetTag)
        return 0;
    strcpy(assetTag, tag);
    return 1;
}

int GetFastBoot(void)
{
    return fastBoot;
}

int SetFastBoot(int enable)
{
    fastBoot = enable != 0;
    return 1;
}

int GetD2DBIOS(void)
{
    return d2d;
}

int GetOBRState(void)
{
    return obrState;
}

void ClearOBRState(void)
{
    if (obrState == 1)
        obrState = 0;
}

/* For tests only: a key press is 1, OBR disabled is 2. */
void SetOBRState(int state)
{
    obrState = state;
}
