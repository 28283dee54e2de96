/* Stand-in for a serial cable's modem lines on a pseudo-terminal, loaded with LD_PRELOAD.
 *
 * Mono's SerialPort sets DTR/RTS and reads CTS/DSR/CD through the modem-line ioctls. A pty has
 * no modem lines, so the kernel refuses them and Mono cannot open a socat pty as a serial port.
 * This library passes every ioctl to the real one; only when a modem-line request
 * (TIOCMGET/TIOCMBIS/TIOCMBIC/TIOCMSET) fails on a terminal does it answer in its place: the lines
 * we drive (DTR, RTS) keep what was set on that descriptor, and the lines the printer drives
 * (CTS, DSR, CD) read high, as from a printer that is switched on and ready.
 *
 * Build: gcc -shared -fPIC -o out/libptymodem.so stubs/PtyModemLines/ptymodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAX_FDS 1024

static int (*real_ioctl)(int, unsigned long, ...);
static int driven[MAX_FDS];

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    int rc, saved, *bits;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    if (rc == 0 || fd < 0 || fd >= MAX_FDS)
        return rc;
    if (request != TIOCMGET && request != TIOCMBIS && request != TIOCMBIC && request != TIOCMSET)
        return rc;
    saved = errno;
    if (!isatty(fd)) {
        errno = saved;
        return rc;
    }

    bits = (int *)arg;
    switch (request) {
    case TIOCMGET: *bits = driven[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR; break;
    case TIOCMBIS: driven[fd] |= *bits & (TIOCM_DTR | TIOCM_RTS); break;
    case TIOCMBIC: driven[fd] &= ~*bits; break;
    case TIOCMSET: driven[fd] = *bits & (TIOCM_DTR | TIOCM_RTS); break;
    }
    errno = 0;
    return 0;
}
