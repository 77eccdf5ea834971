#!/usr/bin/env bash
# Builds everything and runs all tests (README): under Xvfb for the forms, with the stand-in's
# modem-line library preloaded for the tests that talk over a pseudo-terminal.
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o stubs/ptyfix/ptyfix.so stubs/ptyfix/ptyfix.c -ldl
LD_PRELOAD="$PWD/stubs/ptyfix/ptyfix.so" MONO_IOMAP=all xvfb-run -a dotnet test tests/ServiceTool.Tests "$@"
