/* Stand-in for the hand-held's native DLLs that DL5m and PowerButtonOverride call through [DllImport]
   (coredll, aygshell, awclib, WifiControl, Lock, startlock); Mono's dllmap in the assemblies' .config
   files maps them to this library, libdevicestub.so. Each export does the plain Linux equivalent:
   local time, a monotonic performance counter, events and message queues that really block and wake,
   power notifications that never come, device power / Wi-Fi / Start-menu lock / CCX kept as state, and
   a reset that ends the program. The hand-held's settings come from the environment:
   DL5M_SERIAL (serial number), DL5M_MODEL (model number, or Nomad/Recon/Juno), DL5M_SCANNER=1,
   DL5M_WIFI=1 (Wi-Fi present, on at start), DL5M_CCX=1 (CCX present, off) or =on (present and on).
   Strings come as UTF-8 (the declarations use the default CharSet). Handles are slot numbers with a
   generation, so a closed handle fails instead of touching freed memory. Build: gcc -shared -fPIC -pthread. */
#define _POSIX_C_SOURCE 200809L
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

typedef int BOOL;
typedef uint32_t DWORD;
typedef void *HANDLE;
#define INFINITE 0xFFFFFFFFu
#define WAIT_TIMEOUT 0x102u
#define WAIT_FAILED 0xFFFFFFFFu
#define NSLOTS 4096 /* power of two */
/* Win32 error codes, left in errno, which Mono reports as the last error */
enum { E_NOTFOUND = 2, E_HANDLE = 6, E_MEMORY = 8, E_PARAM = 87, E_BUFFER = 122, E_EXISTS = 183, E_TIMEOUT = 1460 };
enum { T_EVENT = 1, T_QUEUE, T_NOTIFY, T_DEVICE };

struct msg { struct msg *next; DWORD len, flags; unsigned char data[]; };
struct obj {
    int type, refs; char *name;
    int manual, set, pulse_left; unsigned pulses;   /* event */
    DWORD maxmsgs, msgsize, count; struct msg *head, *tail; /* queue */
};
static struct slot { uintptr_t gen; int rd; struct obj *o; } slots[NSLOTS];
static unsigned cursor;
static pthread_mutex_t lk = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv; /* one condition for every object: waiters re-check on each change */
static pthread_once_t once = PTHREAD_ONCE_INIT;

static void init(void)
{
    pthread_condattr_t a;
    pthread_condattr_init(&a);
    pthread_condattr_setclock(&a, CLOCK_MONOTONIC);
    pthread_cond_init(&cv, &a);
}
static void lock(void) { pthread_once(&once, init); pthread_mutex_lock(&lk); }
static void unlock(void) { pthread_mutex_unlock(&lk); }
static void changed(void) { pthread_cond_broadcast(&cv); }

static struct timespec *deadline(DWORD ms, struct timespec *ts)
{
    if (ms == INFINITE) return NULL;
    clock_gettime(CLOCK_MONOTONIC, ts);
    ts->tv_sec += ms / 1000;
    ts->tv_nsec += (long)(ms % 1000) * 1000000L;
    if (ts->tv_nsec >= 1000000000L) { ts->tv_sec++; ts->tv_nsec -= 1000000000L; }
    return ts;
}
/* lk held; 0 once the deadline has passed */
static int sleep_until(const struct timespec *dl)
{
    if (!dl) return pthread_cond_wait(&cv, &lk), 1;
    return pthread_cond_timedwait(&cv, &lk, dl) != ETIMEDOUT;
}

static struct obj *newobj(int type, const char *name)
{
    struct obj *o = calloc(1, sizeof *o);
    if (o) { o->type = type; o->name = name && *name ? strdup(name) : NULL; }
    return o;
}
static void drop(struct obj *o)
{
    if (--o->refs > 0) return;
    while (o->head) { struct msg *m = o->head; o->head = m->next; free(m); }
    free(o->name);
    free(o);
}
/* lk held: a new handle to o */
static HANDLE put(struct obj *o, int rd)
{
    for (unsigned n = 0; n < NSLOTS; n++) {
        unsigned i = (cursor + n) % NSLOTS;
        if (slots[i].o) continue;
        cursor = i + 1;
        slots[i].gen++; slots[i].o = o; slots[i].rd = rd; o->refs++;
        return (HANDLE)(slots[i].gen << 12 | i);
    }
    if (!o->refs) { free(o->name); free(o); }
    errno = E_MEMORY;
    return NULL;
}
/* lk held: the live slot of h (of the type, when given) */
static struct slot *get(HANDLE h, int type)
{
    uintptr_t v = (uintptr_t)h;
    struct slot *s = &slots[v & (NSLOTS - 1)];
    if (!v || !s->o || s->gen != v >> 12 || (type && s->o->type != type)) { errno = E_HANDLE; return NULL; }
    return s;
}
static struct obj *named(const char *name, int type)
{
    if (!name || !*name) return NULL;
    for (unsigned i = 0; i < NSLOTS; i++) {
        struct obj *o = slots[i].o;
        if (o && o->type == type && o->name && !strcmp(o->name, name)) return o;
    }
    return NULL;
}
static BOOL close_handle(HANDLE h, int type)
{
    lock();
    struct slot *s = get(h, type);
    if (s) { drop(s->o); s->o = NULL; changed(); }
    unlock();
    return s != NULL;
}

/* ---- coredll: events, waits, message queues, power notifications ---- */
HANDLE CreateEvent(void *sa, BOOL manual, BOOL initial, const char *name)
{
    (void)sa;
    lock();
    struct obj *o = named(name, T_EVENT);
    HANDLE h = NULL;
    if (o) { h = put(o, 0); errno = E_EXISTS; }
    else if ((o = newobj(T_EVENT, name))) { o->manual = manual; o->set = initial; h = put(o, 0); }
    unlock();
    return h;
}
HANDLE OpenEvent(DWORD access, BOOL inherit, const char *name)
{
    (void)access; (void)inherit;
    lock();
    struct obj *o = named(name, T_EVENT);
    HANDLE h = o ? put(o, 0) : NULL;
    if (!o) errno = E_NOTFOUND;
    unlock();
    return h;
}
BOOL EventModify(HANDLE h, DWORD func) /* 1 pulse, 2 reset, 3 set */
{
    lock();
    struct slot *s = get(h, T_EVENT);
    if (s && func == 3) s->o->set = 1;
    else if (s && func == 2) s->o->set = 0;
    else if (s && func == 1) { s->o->pulses++; s->o->pulse_left = 1; s->o->set = 0; }
    else if (s) { s = NULL; errno = E_PARAM; }
    if (s) changed();
    unlock();
    return s != NULL;
}
BOOL CloseHandle(HANDLE h) { return close_handle(h, 0); }

/* a queue's read end is signalled while it holds a message, its write end while it has room;
   a pulse releases the waiters that were there before it (only one of them for an auto-reset event) */
static int ready(struct slot *s, unsigned p0)
{
    struct obj *o = s->o;
    if (o->type == T_EVENT) return o->set || (o->pulses != p0 && (o->manual || o->pulse_left));
    if (o->type == T_QUEUE) return s->rd ? o->count > 0 : !o->maxmsgs || o->count < o->maxmsgs;
    return 0;
}
DWORD WaitForMultipleObjects(DWORD n, HANDLE *hs, BOOL all, DWORD ms)
{
    unsigned p0[64];
    struct timespec ts, *dl = deadline(ms, &ts);
    int late = ms == 0;
    if (!n || n > 64 || !hs || all) { errno = E_PARAM; return WAIT_FAILED; } /* CE waits for any one only */
    lock();
    for (DWORD i = 0; i < n; i++) {
        struct slot *s = get(hs[i], 0);
        if (!s) { unlock(); return WAIT_FAILED; }
        p0[i] = s->o->pulses;
    }
    for (;;) {
        for (DWORD i = 0; i < n; i++) {
            struct slot *s = get(hs[i], 0); /* closed meanwhile: the wait fails */
            if (!s) { unlock(); return WAIT_FAILED; }
            if (ready(s, p0[i])) {
                struct obj *o = s->o;
                if (o->type == T_EVENT && !o->manual) { if (o->set) o->set = 0; else o->pulse_left = 0; }
                unlock();
                return i;
            }
        }
        if (late) { unlock(); return WAIT_TIMEOUT; }
        late = !sleep_until(dl);
    }
}
DWORD WaitForSingleObject(HANDLE h, DWORD ms) { return WaitForMultipleObjects(1, &h, 0, ms); }

typedef struct { DWORD dwSize, dwFlags, dwMaxMessages, cbMaxMessage; BOOL bReadAccess; } MSGQUEUEOPTIONS;
/* queues of one name are one queue; each handle is its read or its write end */
HANDLE CreateMsgQueue(const char *name, const MSGQUEUEOPTIONS *op)
{
    if (!op || op->dwSize < sizeof *op || !op->cbMaxMessage) { errno = E_PARAM; return NULL; }
    lock();
    struct obj *o = named(name, T_QUEUE);
    HANDLE h = NULL;
    if (o) { h = put(o, op->bReadAccess != 0); errno = E_EXISTS; }
    else if ((o = newobj(T_QUEUE, name))) {
        o->maxmsgs = op->dwMaxMessages; o->msgsize = op->cbMaxMessage;
        h = put(o, op->bReadAccess != 0);
    }
    unlock();
    return h;
}
BOOL ReadMsgQueue(HANDLE h, void *buf, DWORD size, DWORD *nread, DWORD ms, DWORD *flags)
{
    struct timespec ts, *dl = deadline(ms, &ts);
    int late = ms == 0, ok = 0;
    lock();
    for (;;) {
        struct slot *s = get(h, T_QUEUE);
        if (!s || !s->rd) { errno = E_HANDLE; break; }
        struct msg *m = s->o->head;
        if (m) {
            if (!(s->o->head = m->next)) s->o->tail = NULL;
            s->o->count--;
            changed();
            if (m->len > size || !buf) errno = E_BUFFER;
            else { memcpy(buf, m->data, m->len); ok = 1; }
            if (nread) *nread = ok ? m->len : 0;
            if (flags) *flags = m->flags;
            free(m);
            break;
        }
        if (late) { errno = E_TIMEOUT; break; }
        late = !sleep_until(dl);
    }
    unlock();
    return ok;
}
BOOL CloseMsgQueue(HANDLE h) { return close_handle(h, T_QUEUE); }

/* no power event ever happens on this machine: the request is kept and nothing is sent */
HANDLE RequestPowerNotifications(HANDLE q, DWORD flags)
{
    (void)flags;
    lock();
    struct obj *o = get(q, T_QUEUE) ? newobj(T_NOTIFY, NULL) : NULL;
    HANDLE h = o ? put(o, 0) : NULL;
    unlock();
    return h;
}
intptr_t StopPowerNotifications(HANDLE h) { return close_handle(h, T_NOTIFY); }
BOOL PowerPolicyNotify(DWORD msg, DWORD data) { (void)msg; (void)data; return 1; }

/* a reset (or power off) ends the program, as the hand-held's reboot would */
DWORD SetSystemPowerState(const void *state, DWORD flags, DWORD options)
{
    (void)state; (void)options;
    if (flags & (0x00800000u | 0x00020000u | 0x00080000u)) { /* RESET, OFF, BOOT */
        fprintf(stderr, "devicestub: SetSystemPowerState(0x%x): the hand-held restarts, the program ends\n", flags);
        fflush(NULL);
        _exit(0);
    }
    return 0;
}

/* device power states D0 (on) .. D4 (off), per device name; every device starts on */
static struct { char name[32]; int state; } devs[16];
static int ndevs;
static int dev_index(const char *p) /* lk held; UTF-16 names are taken too */
{
    char n[32] = "";
    int wide = p && p[0] && !p[1];
    for (int i = 0; p && i < 31 && p[wide ? 2 * i : i]; i++) n[i] = p[wide ? 2 * i : i];
    for (int i = 0; i < ndevs; i++) if (!strcmp(devs[i].name, n)) return i;
    if (!n[0] || ndevs == 16) return -1;
    strcpy(devs[ndevs].name, n);
    devs[ndevs].state = 0;
    return ndevs++;
}
DWORD GetDevicePower(const char *dev, DWORD flags, int *state)
{
    (void)flags;
    lock();
    int i = dev_index(dev);
    if (i >= 0 && state) *state = devs[i].state;
    unlock();
    return i >= 0 && state ? 0 : E_PARAM;
}
DWORD SetDevicePower(const char *dev, DWORD flags, int state)
{
    (void)flags;
    if (state < 0 || state > 4) return E_PARAM;
    lock();
    int i = dev_index(dev);
    if (i >= 0) devs[i].state = state;
    unlock();
    return i >= 0 ? 0 : E_PARAM;
}

/* ---- coredll: time ---- */
typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
DWORD GetLocalTime(SYSTEMTIME *st)
{
    struct timespec ts;
    struct tm tm;
    clock_gettime(CLOCK_REALTIME, &ts);
    localtime_r(&ts.tv_sec, &tm);
    st->wYear = tm.tm_year + 1900; st->wMonth = tm.tm_mon + 1; st->wDayOfWeek = tm.tm_wday;
    st->wDay = tm.tm_mday; st->wHour = tm.tm_hour; st->wMinute = tm.tm_min; st->wSecond = tm.tm_sec;
    st->wMilliseconds = ts.tv_nsec / 1000000;
    return 0;
}
BOOL QueryPerformanceFrequency(int64_t *f) { *f = 1000000; return 1; } /* microseconds */
BOOL QueryPerformanceCounter(int64_t *c)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *c = (int64_t)ts.tv_sec * 1000000 + ts.tv_nsec / 1000;
    return 1;
}
void SystemIdleTimerReset(void) {} /* nothing suspends this machine */

/* ---- coredll / aygshell: windows and devices of the hand-held that this machine lacks ---- */
/* The power-button driver PWB1: (PowerButtonOverride): opening it makes the driver's system-wide button
   events, which it keeps, and its override on/off ioctls succeed; the button is never pressed here.
   There is no BKL1: (backlight) driver. */
HANDLE CreateFileW(const char *name, DWORD access, DWORD share, DWORD sa, DWORD disp, DWORD attrs, DWORD tmpl)
{
    static const char *events[] = { "AWC_POWER_BUTTON_DOWN_EVENT", "AWC_POWER_BUTTON_UP_EVENT" };
    (void)access; (void)share; (void)sa; (void)disp; (void)attrs; (void)tmpl;
    if (!name || strcmp(name, "PWB1:")) { errno = E_NOTFOUND; return (HANDLE)(intptr_t)-1; }
    lock();
    struct obj *o;
    for (unsigned i = 0; i < 2; i++)
        if (!named(events[i], T_EVENT) && (o = newobj(T_EVENT, events[i]))) put(o, 0);
    o = newobj(T_DEVICE, name);
    HANDLE h = o ? put(o, 0) : NULL;
    unlock();
    return h ? h : (HANDLE)(intptr_t)-1;
}
BOOL DeviceIoControl(HANDLE h, DWORD code, void *in, DWORD nin, void *out, DWORD nout, DWORD *ret, void *ov)
{
    (void)in; (void)nin; (void)out; (void)nout; (void)ov;
    if (ret) *ret = 0;
    lock();
    struct slot *s = get(h, T_DEVICE);
    unlock();
    if (s && code != 0x000B3E80 && code != 0x000B3E81) { errno = E_PARAM; return 0; } /* IOCTL_PWRB_OVERRIDE_ON/OFF */
    return s != NULL;
}
HANDLE FindWindow(const char *cls, const char *title) { (void)cls; (void)title; return NULL; }
BOOL EnableWindow(HANDLE w, BOOL enable) { (void)w; (void)enable; return 0; }
BOOL PostMessage(HANDLE w, DWORD msg, DWORD wp, DWORD lp) { (void)w; (void)msg; (void)wp; (void)lp; return 0; }
BOOL SHFullScreen(HANDLE w, DWORD state) { (void)w; (void)state; return 1; }

/* ---- Lock, startlock, WifiControl ---- */
static int start_menu_locked;
BOOL CameraLock(DWORD lock_unlock) { (void)lock_unlock; return 1; }
void LockStartMenu(void) { start_menu_locked = 1; }
void UnlockStartMenu(void) { start_menu_locked = 0; }

static int setting_is(const char *name, const char *value)
{
    const char *v = getenv(name);
    return v && !strcasecmp(v, value);
}
static int wifi = -1;
BOOL IsWifiOn(void)
{
    if (wifi < 0) wifi = setting_is("DL5M_WIFI", "1");
    return wifi;
}
BOOL SetWifiState(BOOL on)
{
    if (!setting_is("DL5M_WIFI", "1")) return 0; /* no Wi-Fi adapter */
    wifi = on != 0;
    return 1;
}

/* ---- awclib ---- */
BOOL GetSerialNumber(unsigned char *buf, int size) /* UTF-16LE, zero-ended when it fits */
{
    const char *s = getenv("DL5M_SERIAL");
    int n = s ? (int)strlen(s) : 0;
    if (!n || !buf || 2 * n > size) return 0;
    memset(buf, 0, size);
    for (int i = 0; i < n; i++) buf[2 * i] = (unsigned char)s[i];
    return 1;
}
int GetModelNumber(void)
{
    static const struct { const char *name; int number; } models[] = { { "Recon", 4 }, { "Nomad", 8 }, { "Juno", 14 } };
    const char *v = getenv("DL5M_MODEL");
    if (!v) return 0;
    for (unsigned i = 0; i < sizeof models / sizeof *models; i++)
        if (!strcasecmp(v, models[i].name)) return models[i].number;
    return atoi(v);
}
DWORD GetProductOSRevision(void) { return 0x01030000; }
BOOL CardportScannerAvailable(void) { return setting_is("DL5M_SCANNER", "1"); }
static int ccx = -1;
BOOL CcxSupportAvailable(void) { return setting_is("DL5M_CCX", "1") || setting_is("DL5M_CCX", "on"); }
BOOL GetCcxSupportEnabled(void)
{
    if (ccx < 0) ccx = setting_is("DL5M_CCX", "on");
    return ccx;
}
BOOL EnableCcxSupport(BOOL enable)
{
    if (!CcxSupportAvailable()) return 0;
    ccx = enable != 0;
    return 1;
}
