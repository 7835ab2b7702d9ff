/*
 * STAND-IN, part of the simulated keypad's USB cable: a library to load with LD_PRELOAD into the
 * program (and into the test host). Mono opens the serial port by setting DTR/RTS with the modem
 * line ioctls, which a pseudo-terminal refuses with ENOTTY. Here TIOCMGET, TIOCMSET, TIOCMBIS and
 * TIOCMBIC succeed on a pty (TIOCMGET reports no active line); every other call passes through
 * unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long richiesta, ...)
{
	static int (*ioctl_vera)(int, unsigned long, ...) = 0;
	va_list ap;
	void *arg;
	int ret;

	va_start(ap, richiesta);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!ioctl_vera)
		ioctl_vera = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	ret = ioctl_vera(fd, richiesta, arg);
	if (ret < 0 && errno == ENOTTY && isatty(fd) &&
	    (richiesta == TIOCMGET || richiesta == TIOCMSET || richiesta == TIOCMBIS || richiesta == TIOCMBIC)) {
		if (richiesta == TIOCMGET)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return ret;
}
