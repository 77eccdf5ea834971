#!/usr/bin/env bash
# Starts the program with its stand-ins (README): builds both, makes a socat pseudo-terminal
# pair, runs the pump and IR-stick stand-in on one end (it registers the other end as the
# stick's port) and the program on the other, with the browser stand-in on its PATH, and stops the
# stand-ins when the program ends.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build ServiceTool -v q -nologo
dotnet build stubs/PumpStandIn -v q -nologo
gcc -shared -fPIC -O2 -o stubs/ptyfix/ptyfix.so stubs/ptyfix/ptyfix.c -ldl
line=$(mktemp -d)
socat pty,rawer,link="$line/ttyTOOL" pty,rawer,link="$line/ttyDEV" &
socat_pid=$!
while [ ! -e "$line/ttyDEV" ]; do sleep 0.1; done
# The stand-in's input stays open on descriptor 3; closing it ends the stand-in.
exec 3> >(exec mono stubs/PumpStandIn/bin/Debug/net48/PumpStandIn.exe "$line/ttyDEV" "$line/ttyTOOL")
standin_pid=$!
sleep 2
status=0
PATH="$PWD/stubs/iexplore:$PATH" LD_PRELOAD="$PWD/stubs/ptyfix/ptyfix.so" MONO_IOMAP=all mono ServiceTool/bin/Debug/net48/ServiceTool.exe || status=$?
exec 3>&-
wait "$standin_pid" || true
kill "$socat_pid"; wait "$socat_pid" 2>/dev/null || true
rm -rf "$line"
exit $status
