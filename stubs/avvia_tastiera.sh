#!/usr/bin/env bash
# STAND-IN for the keypad: starts the simulated keypad, joined to the program by a pair of
# pseudo-terminals (socat). The program's side is COM7 in its working folder and /dev/ttyUSB7;
# the pty_modem library has to be loaded into the program with LD_PRELOAD.
#
# Usage: stubs/avvia_tastiera.sh PROGRAM_FOLDER [BRAND 0-6] [MODEL S|G] [VERSION] [BRAND_AFTER] [-- COMMAND...]
# With a COMMAND it runs it in the program's folder and stops the keypad when it ends; without
# one, the keypad stays up until standard input closes (Enter or Ctrl-D).
# What the keypad receives goes into PROGRAM_FOLDER/tastiera (or into $TASTIERA_USCITA).
set -eu
qui=$(cd "$(dirname "$0")" && pwd)
dir=$(cd "$1" && pwd); shift
impostazioni=()
while [ $# -gt 0 ] && [ "$1" != "--" ]; do impostazioni+=("$1"); shift; done
[ $# -gt 0 ] && shift
marchio=${impostazioni[0]:-0}; modello=${impostazioni[1]:-S}; versione=${impostazioni[2]:-5.12}
dopo=${impostazioni[3]:-$marchio}
uscita=${TASTIERA_USCITA:-$dir/tastiera}

# Builds the library and the keypad when they are missing or older than their sources.
mkdir -p "$qui/bin"
if [ ! -f "$qui/bin/libpty_modem.so" ] || [ "$qui/pty_modem.c" -nt "$qui/bin/libpty_modem.so" ]; then
	gcc -shared -fPIC -o "$qui/bin/libpty_modem.so" "$qui/pty_modem.c" -ldl
fi
if [ ! -f "$qui/bin/tastiera/Tastiera.exe" ] || [ -n "$(find "$qui/Tastiera" -name '*.cs*' -newer "$qui/bin/tastiera/Tastiera.exe")" ]; then
	dotnet build "$qui/Tastiera/Tastiera.csproj" -o "$qui/bin/tastiera" -v q -nologo >/dev/null
fi

rm -rf "$uscita"
pid_socat=""; pid_tastiera=""
ferma() {
	[ -n "$pid_tastiera" ] && kill "$pid_tastiera" 2>/dev/null || true
	[ -n "$pid_socat" ] && kill "$pid_socat" 2>/dev/null || true
	rm -f /dev/ttyUSB7 "$dir/COM7" "$qui/bin/tastiera.pty"
}
trap ferma EXIT INT TERM
socat pty,raw,echo=0,link="$dir/COM7" pty,raw,echo=0,link="$qui/bin/tastiera.pty" &
pid_socat=$!
for _ in $(seq 50); do [ -e "$dir/COM7" ] && [ -e "$qui/bin/tastiera.pty" ] && break; sleep 0.1; done
ln -sf "$(readlink -f "$dir/COM7")" /dev/ttyUSB7
mono "$qui/bin/tastiera/Tastiera.exe" "$qui/bin/tastiera.pty" "$uscita" "$marchio" "$modello" "$versione" "$dopo" &
pid_tastiera=$!
for _ in $(seq 100); do [ -e "$uscita/pronta" ] && break; sleep 0.1; done

if [ $# -gt 0 ]; then
	(cd "$dir" && MONO_IOMAP=all LD_PRELOAD="$qui/bin/libpty_modem.so" "$@")
else
	cat >/dev/null || true
fi
