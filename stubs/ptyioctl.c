/* Stand-in for the modem-line ioctls of a real serial port, so Mono's SerialPort.Open works on
 * a pseudo-terminal: Linux answers ENOTTY to TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on a pty, and
 * this LD_PRELOAD library turns exactly that failure into success (TIOCMGET reports no lines).
 *
 *   gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
 *   LD_PRELOAD=$PWD/stubs/ptyioctl.so mono ...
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
	int rc;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	rc = real_ioctl(fd, request, arg);
	if (rc == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
	{
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return rc;
}
