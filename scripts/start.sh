#!/usr/bin/env bash
# Builds and starts a program with the stand-ins it needs from stubs/:
#   scripts/start.sh testWindows [Finger|Iris|none]   (needs a display; the device's modality, or no device)
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
dotnet build Security.slnx -nologo -v q -clp:ErrorsOnly
mono stubs/bin/Debug/net48/Stubs.exe "${2:-Finger}" &
trap 'kill $!' EXIT
sleep 2
case "$1" in
  testWindows) mono 003_mantra/bin/Debug/net48/testWindows.exe ;;
  *) echo "usage: scripts/start.sh testWindows [Finger|Iris|none]"; exit 2 ;;
esac
