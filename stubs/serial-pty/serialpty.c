/* Stand-in for a real serial line: an LD_PRELOAD shim that lets Mono's System.IO.Ports.SerialPort
 * open a pseudo-terminal (e.g. a socat pty joined to the TargetDevice stand-in). Mono's native
 * helper reads and sets the modem lines (DTR/RTS) with ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC,
 * which a pty rejects with ENOTTY, so Open() throws "Inappropriate ioctl for device". For those
 * requests only, a failure with ENOTTY/EINVAL is turned into success; TIOCMGET reports every line up.
 * Build: gcc -shared -fPIC -O2 -o stubs/serial-pty/libserialpty.so stubs/serial-pty/serialpty.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/serial-pty/libserialpty.so mono src/EllaVan/bin/Debug/net48/EllaVan.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD | TIOCM_DTR | TIOCM_RTS;
        return 0;
    }
    return result;
}
