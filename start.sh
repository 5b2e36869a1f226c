#!/usr/bin/env bash
# Starts BelviTro with the stand-in server (stubs/server.py) as its HTTP proxy, on Xvfb when no
# display is set; the server stops when the program ends. Arguments go to the program.
set -eu
cd "$(dirname "$0")"
dotnet build src -nologo -v q
port=${PORT:-8099}
python3 stubs/server.py "$port" &
pids=$!
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1600x1200x24 &
  pids="$pids $!"
  export DISPLAY=:99
  sleep 1
fi
trap 'kill $pids' EXIT
cd src/bin/Debug/net48
http_proxy=http://127.0.0.1:$port MONO_IOMAP=all mono BelviTro.exe "$@"
