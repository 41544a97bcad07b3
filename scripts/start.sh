#!/usr/bin/env bash
# Builds and starts a program with what it needs: `scripts/start.sh testWindows` (needs a display).
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
dotnet build Security.slnx -nologo -v q
case "$1" in
  testWindows) exec mono 003_mantra/bin/Debug/net48/testWindows.exe ;;
  *) echo "usage: scripts/start.sh testWindows"; exit 2 ;;
esac
