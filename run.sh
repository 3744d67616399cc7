#!/usr/bin/env bash
# Builds the program and the pty library, starts the program with the library preloaded, then the
# display stand-in on /tmp/prgmdisplay in this terminal (type "down L2" / "up L2" here).
set -e
cd "$(dirname "$0")"
dotnet build src/PrgmDisplay.csproj
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/ptyserial.so stubs/ptyserial.c -ldl
LD_PRELOAD=$PWD/stubs/bin/ptyserial.so mono src/bin/Debug/net48/PrgmDisplay.exe &
exec python3 stubs/display.py /tmp/prgmdisplay
