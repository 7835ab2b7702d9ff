#!/usr/bin/env bash
# STAND-IN della tastiera: avvia la tastiera simulata collegata al programma da una coppia di
# pseudo-terminali (socat). Il lato del programma è COM7 nella sua cartella di lavoro e
# /dev/ttyUSB7; la libreria pty_modem va caricata nel programma con LD_PRELOAD.
#
# Uso: stubs/avvia_tastiera.sh CARTELLA_PROGRAMMA [MARCHIO 0-6] [MODELLO S|G] [VERSIONE] [MARCHIO_DOPO] [-- COMANDO...]
# Con un COMANDO lo esegue nella cartella del programma e ferma la tastiera quando finisce;
# senza, la tastiera resta attiva finché lo standard input non si chiude (Invio o Ctrl-D).
# Quanto riceve la tastiera va in CARTELLA_PROGRAMMA/tastiera (o in $TASTIERA_USCITA).
set -eu
qui=$(cd "$(dirname "$0")" && pwd)
dir=$(cd "$1" && pwd); shift
impostazioni=()
while [ $# -gt 0 ] && [ "$1" != "--" ]; do impostazioni+=("$1"); shift; done
[ $# -gt 0 ] && shift
marchio=${impostazioni[0]:-0}; modello=${impostazioni[1]:-S}; versione=${impostazioni[2]:-5.12}
dopo=${impostazioni[3]:-$marchio}
uscita=${TASTIERA_USCITA:-$dir/tastiera}

# Costruisce la libreria e la tastiera quando mancano o sono più vecchie dei sorgenti.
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
