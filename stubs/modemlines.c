/*
 * Stand-in for the infrared transmitter's modem lines (DTR, RTS and the lines read back).
 * The stand-in transmitter is a pseudo-terminal, which refuses the modem-control ioctls that
 * Mono's SerialPort makes on every open. Loaded with LD_PRELOAD, this hands every ioctl on to
 * the real one and, only where that fails with ENOTTY for one of those four requests, answers
 * success, the lines reading as all off.
 *
 *     gcc -shared -fPIC -o stubs/modemlines.so stubs/modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
