/*
 * Stand-in for the modem-control lines of a real serial port, which a pty (as made by socat for
 * stubs/supply) does not have. Mono's SerialPort.Open reads and sets DTR/RTS with ioctl
 * TIOCMGET/TIOCMSET, which a pty refuses with ENOTTY, so Open fails. Loaded with LD_PRELOAD, this
 * wraps ioctl: the real call runs first, and only when a modem-line request fails with ENOTTY is
 * it answered as done (TIOCMGET reports DSR, CTS and CD up).
 * Build: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl
 * Use:   LD_PRELOAD=/path/to/ptyserial.so mono Program_Software.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int saved = errno;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY)
    {
        switch (request)
        {
        case TIOCMGET:
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
            errno = saved;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            errno = saved;
            return 0;
        }
    }
    return ret;
}
