/*
 * Stand-in for the modem lines of a real serial port. A pseudo-terminal has no modem lines and
 * refuses their ioctls with ENOTTY, which makes Mono's SerialPort.Open fail on a pty. Preloaded
 * with LD_PRELOAD, this ioctl passes every call on and answers 0 only where a modem-line request
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) failed with ENOTTY; reads and writes are untouched.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next_ioctl)(int, unsigned long, void *);
    va_list args;
    void *argument;
    int result;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);
    if (!next_ioctl)
        next_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = next_ioctl(fd, request, argument);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)argument = 0;
        return 0;
    }
    return result;
}
