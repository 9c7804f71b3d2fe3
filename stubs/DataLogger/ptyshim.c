/* Stand-in for the hand-held's COM1 hardware, on the pty that stands in for it (see README):
 * an LD_PRELOAD shim for Mono's SerialPort. A pty has no modem lines, so the TIOCMGET/TIOCMSET/
 * TIOCMBIS/TIOCMBIC ioctls that SerialPort.Open uses for DTR/RTS fail there with ENOTTY; on a
 * terminal that refuses them they succeed here and keep the lines as state (other requests pass
 * through). A serial port holds nothing received before it was opened, so opening such a pty
 * with O_NOCTTY (as Mono's open_serial does) drops what the other end queued meanwhile.
 * Built by DataLogger.csproj: gcc -shared -fPIC -O2 -o ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

static int real_ioctl(int fd, unsigned long req, void *arg)
{
    static int (*real)(int, unsigned long, ...);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    return real(fd, req, arg);
}

/* true for a terminal without modem lines (a pty) */
static int no_modem_lines(int fd)
{
    int m;
    return real_ioctl(fd, TIOCMGET, &m) == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd);
}

int ioctl(int fd, unsigned long req, ...)
{
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    int r = real_ioctl(fd, req, arg);
    int e = errno;
    if (r == -1 && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC) && no_modem_lines(fd)) {
        if (req == TIOCMGET) *(int *)arg = lines;
        else if (req == TIOCMSET) lines = *(int *)arg;
        else if (req == TIOCMBIS) lines |= *(int *)arg;
        else lines &= ~*(int *)arg;
        return 0;
    }
    errno = e;
    return r;
}

int open(const char *path, int flags, ...)
{
    static int (*real)(const char *, int, ...);
    va_list ap;
    va_start(ap, flags);
    mode_t mode = (flags & O_CREAT) || (flags & O_TMPFILE) == O_TMPFILE ? va_arg(ap, mode_t) : 0;
    va_end(ap);
    if (!real)
        real = (int (*)(const char *, int, ...))dlsym(RTLD_NEXT, "open");
    int fd = real(path, flags, mode);
    if (fd >= 0 && (flags & O_NOCTTY) && no_modem_lines(fd))
        tcflush(fd, TCIFLUSH);
    return fd;
}
