/* Stand-in for a serial line's modem signals, preloaded (LD_PRELOAD) into Mono: a pseudo-terminal
 * has none, and Mono's SerialPort sets DTR and RTS by ioctl when it opens a port. Where the real
 * call fails with ENOTTY, TIOCMSET/TIOCMBIS/TIOCMBIC succeed and TIOCMGET reports CTS, DSR and CD. */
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
	int result;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY &&
		(request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
	{
		if (request == TIOCMGET) *(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		errno = 0;
		return 0;
	}
	return result;
}
