/*
 * STAND-IN, parte del cavo USB della tastiera simulata: libreria da caricare con LD_PRELOAD nel
 * programma (e nell'host dei test). Mono apre la porta seriale impostando DTR/RTS con le ioctl
 * delle linee modem, che una pseudo-terminale rifiuta con ENOTTY. Qui TIOCMGET, TIOCMSET,
 * TIOCMBIS e TIOCMBIC riescono su una pty (TIOCMGET riporta nessuna linea attiva); ogni altra
 * chiamata passa invariata.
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
