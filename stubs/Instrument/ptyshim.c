/* Part of the instrument's stand-in (stubs/Instrument). Preloaded into the mono that runs the
 * program (LD_PRELOAD=.../ptyshim.so) so that System.IO.Ports can open the stand-in's
 * pseudo-terminal: Mono 6.8's SerialPort.Open sets DTR and RTS (modem-line ioctls TIOCMGET and
 * TIOCMSET), a pty has no modem lines, Linux answers ENOTTY, and Open throws "Inappropriate
 * ioctl for device". On that answer, and only there, this reports the lines of a connected
 * device (DTR RTS CTS DSR CD) and accepts the change. Every other ioctl is passed through. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r, saved;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    saved = errno;
    r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY && isatty(fd)) {
        if (request == TIOCMGET) {
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
            errno = saved;
            return 0;
        }
        if (request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) {
            errno = saved;
            return 0;
        }
    }
    return r;
}
