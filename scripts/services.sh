# Sourced by test.sh and start.sh: starts the stand-ins (stubs/, log in $STUBS_LOG) and the DemoAuth
# page's host (mono-fastcgi-server4 behind nginx) on 127.0.0.1, and stops them when the caller exits.
# $1: the device's modality (Finger, Iris or none).
mono stubs/bin/Debug/net48/Stubs.exe "${1:-Finger}" >> "${STUBS_LOG:-/dev/stdout}" 2>&1 &
pids=$!
(cd 001_DemoAuth/src && exec fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 > /dev/null 2>&1) &
pids="$pids $!"
nginx -c "$PWD/scripts/nginx.conf" &
pids="$pids $!"
trap 'kill $pids' EXIT
for port in 8443 1433 9000 8081; do
  for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
done
