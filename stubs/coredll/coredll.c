/* Stand-in for the Windows CE system libraries coredll and aygshell of the handheld.
 * There is no CE device here: USB-function and window calls find nothing, the clock and
 * reset calls change nothing on this machine, and memory and power report this machine. */
#include <stdint.h>
#include <string.h>
#include <sys/sysinfo.h>

typedef int32_t BOOL;
#define INVALID_HANDLE ((void *)(intptr_t)-1)
#define ERROR_FILE_NOT_FOUND 2

static int last_error = 0;

typedef struct {
    uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys;
    uint32_t dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static uint32_t clamp32(unsigned long long v) { return v > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)v; }

void GlobalMemoryStatus(MEMORYSTATUS *m)
{
    struct sysinfo si;
    memset(m, 0, sizeof *m);
    m->dwLength = sizeof *m;
    if (sysinfo(&si) != 0) return;
    unsigned long long total = (unsigned long long)si.totalram * si.mem_unit;
    unsigned long long avail = (unsigned long long)(si.freeram + si.bufferram) * si.mem_unit;
    m->dwTotalPhys = clamp32(total);
    m->dwAvailPhys = clamp32(avail);
    m->dwMemoryLoad = total ? (uint32_t)(100 - avail * 100 / total) : 0;
    m->dwTotalPageFile = clamp32((unsigned long long)si.totalswap * si.mem_unit);
    m->dwAvailPageFile = clamp32((unsigned long long)si.freeswap * si.mem_unit);
    m->dwTotalVirtual = m->dwTotalPhys;
    m->dwAvailVirtual = m->dwAvailPhys;
}

/* The machine runs on mains power and has no battery: AC online, flag "no battery". */
typedef struct {
    uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
    uint32_t BatteryLifeTime, BatteryFullLifeTime;
    uint8_t Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
    uint32_t BackupBatteryLifeTime, BackupBatteryFullLifeTime;
} POWER_STATUS;

static uint32_t power_status(POWER_STATUS *p)
{
    p->ACLineStatus = 1;
    p->BatteryFlag = 128;
    p->BatteryLifePercent = 255;
    p->BackupBatteryFlag = 128;
    p->BackupBatteryLifePercent = 255;
    p->BatteryLifeTime = p->BatteryFullLifeTime = 0xFFFFFFFFu;
    p->BackupBatteryLifeTime = p->BackupBatteryFullLifeTime = 0xFFFFFFFFu;
    return 1;
}

uint32_t GetSystemPowerStatusEx(POWER_STATUS *p, BOOL update) { (void)update; return power_status(p); }
uint32_t GetSystemPowerStatusEx2(POWER_STATUS *p, uint32_t len, BOOL update) { (void)len; (void)update; return power_status(p); }

/* No USB function bus: the device search finds nothing. */
void *FindFirstDevice(int type, void *param, void *info) { (void)type; (void)param; (void)info; last_error = ERROR_FILE_NOT_FOUND; return INVALID_HANDLE; }
void *CreateFile(const void *name, uint32_t a, uint32_t s, void *sa, uint32_t c, uint32_t f, void *t) { (void)name; (void)a; (void)s; (void)sa; (void)c; (void)f; (void)t; last_error = ERROR_FILE_NOT_FOUND; return INVALID_HANDLE; }
BOOL DeviceIoControl(void *h, int code, void *in, int inSize, void *out, int outSize, int *ret, void *ov) { (void)h; (void)code; (void)in; (void)inSize; (void)out; (void)outSize; (void)ov; if (ret) *ret = 0; last_error = ERROR_FILE_NOT_FOUND; return 0; }
BOOL CloseHandle(void *h) { (void)h; return 1; }
int GetLastError(void) { return last_error; }
int RegFlushKey(void *key) { (void)key; return 0; }

/* The clock of this machine is never changed; the call reports success. */
BOOL SetSystemTime(const void *t) { (void)t; return 1; }
BOOL SetLocalTime(const void *t) { (void)t; return 1; }

void SystemIdleTimerReset(void) { }
int PlaySound(const void *sound, void *mod, int flags) { (void)sound; (void)mod; (void)flags; return 1; }
uint32_t KernelIoControl(uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize, uint32_t *ret) { (void)code; (void)in; (void)inSize; (void)out; (void)outSize; if (ret) *ret = 0; return 1; }
BOOL TouchCalibrate(void) { return 1; }
BOOL CeRunAppAtEvent(const void *app, int ev) { (void)app; (void)ev; return 1; }

/* No CE windows: the soft keyboard window is not found. */
void *FindWindow(const void *cls, const void *caption) { (void)cls; (void)caption; return 0; }
void *GetWindow(void *h, int n) { (void)h; (void)n; return 0; }
void *GetDC(void *h) { (void)h; return 0; }
void ReleaseDC(void *h, void *dc) { (void)h; (void)dc; }
int GetPixel(void *dc, int x, int y) { (void)dc; (void)x; (void)y; return 0; }
void SetPixel(void *dc, int x, int y, int c) { (void)dc; (void)x; (void)y; (void)c; }
int GetWindowLong(void *h, int i) { (void)h; (void)i; return 0; }
int SetWindowLong(void *h, int i, int v) { (void)h; (void)i; (void)v; return 0; }
BOOL SHFullScreen(void *h, int state) { (void)h; (void)state; return 1; }

BOOL GetFileVersionInfo(const void *f, int h, int len, void *buf) { (void)f; (void)h; (void)len; (void)buf; return 0; }
int GetFileVersionInfoSize(const void *f, int *h) { (void)f; if (h) *h = 0; return 0; }
BOOL VerQueryValue(void *buf, const void *sub, void **out, int *len) { (void)buf; (void)sub; if (out) *out = 0; if (len) *len = 0; return 0; }
