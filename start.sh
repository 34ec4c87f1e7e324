#!/usr/bin/env bash
# Builds everything, starts the sync server stand-in, then the program: on the user's display, or
# under Xvfb where there is none. Arguments go to the program (its first one is a pedidoID).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SELTARIXMobile.slnx -v q -nologo
export MONO_IOMAP=all
port=${SYNC_PORT:-8731}
mono stubs/SyncServer/bin/Debug/net48/SyncServer.exe "$port" &
server=$!
trap 'kill $server' EXIT
# The code names its servers by host name; the proxy brings those names to the stand-in.
export http_proxy=http://127.0.0.1:$port
cd SELTARIXMobile/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  mono SELTARIXMobile.exe "$@"
else
  xvfb-run -a -s "-screen 0 640x480x24" mono SELTARIXMobile.exe "$@"
fi
