#!/usr/bin/env bash
# Stand-in for the infrared transmitter: a virtual serial port, a pseudo-terminal whose near end is
# linked as /dev/ttyUSB<N> (N is the first argument, 9 by default) so that it shows in the COM Port
# list. Prints each frame it receives as one line of hex. The program must run with LD_PRELOAD set
# to stubs/modemlines.so, which this builds when it is missing.
set -e
here=$(dirname "$0")
[ -e "$here/modemlines.so" ] || gcc -shared -fPIC -o "$here/modemlines.so" "$here/modemlines.c" -ldl
echo "Transmitter stand-in on /dev/ttyUSB${1:-9}" >&2
socat -u pty,raw,echo=0,link="/dev/ttyUSB${1:-9}" STDOUT | stdbuf -oL xxd -p -u -c 75
