#!/usr/bin/env bash
# Installs from Debian's packages what the build, the tests and the programs need, when missing, and
# has Mono (this user's store) trust the stand-ins' HTTPS certificate, stubs/https.crt.
set -e
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete mono-fastcgi-server4 nginx xvfb xauth libgdiplus >/dev/null
fi
cert-sync --user stubs/https.crt > /dev/null
