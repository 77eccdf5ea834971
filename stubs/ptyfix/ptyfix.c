/*
 * Stand-in for the USB-serial driver's modem lines (stubs/, see README).
 * Mono's SerialPort sets and reads the modem lines (DTR, RTS) when it opens a port. A socat
 * pseudo-terminal has none, so the kernel answers ENOTTY or EINVAL and Open fails. Loaded with
 * LD_PRELOAD, this library lets those four requests succeed on such a device: the lines read as
 * all low and setting them does nothing. Every other ioctl goes to the C library unchanged.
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
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return result;
}
