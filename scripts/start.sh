#!/usr/bin/env bash
# Builds and starts a program with the stand-ins it needs from stubs/:
#   scripts/start.sh testWindows [Finger|Iris|none]   the desktop program (needs a display)
#   scripts/start.sh web                              the DemoAuth page, http://127.0.0.1:8081/WebForm1.aspx
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
dotnet build Security.slnx -nologo -v q -clp:ErrorsOnly
case "$1" in
  testWindows) source scripts/services.sh "$2"; mono 003_mantra/bin/Debug/net48/testWindows.exe ;;
  web) source scripts/services.sh; echo "DemoAuth: http://127.0.0.1:8081/WebForm1.aspx"; wait ;;
  *) echo "usage: scripts/start.sh testWindows [Finger|Iris|none] | web"; exit 2 ;;
esac
