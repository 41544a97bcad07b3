#!/usr/bin/env bash
# Installs what is missing, builds everything, starts the stand-ins and the page's host, runs all tests.
set -e -o pipefail
cd "$(dirname "$0")/.."
bash scripts/install.sh
dotnet build Security.slnx -nologo -v q -clp:ErrorsOnly
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export STUBS_LOG="$PWD/tests/bin/Debug/net48/stubs.log"
: > "$STUBS_LOG"
source scripts/services.sh
cd tests/bin/Debug/net48
xvfb-run -a mono "$runner" Tests.dll | tee xunit.out
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' xunit.out | while read -r total errors failed; do
  echo "$((total - errors - failed)) passed, $((errors + failed)) failed"
done
