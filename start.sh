#!/usr/bin/env bash
# Starts Norletro here: builds it and the controller stand-in (stubs/PlcStandIn) when needed,
# starts the stand-in and runs the program under Mono in its output folder, with Xvfb and openbox
# where no display is set and the host stand-ins (stubs/hosts) on PATH. While it runs, a line
# written to the FIFO $NORLETRO_PLC_FIFO (default /tmp/norletro-plc) goes to the stand-in:
#   echo "auto off" > /tmp/norletro-plc     (also "auto on", "fire on", "fire off")
set -u
cd "$(dirname "$0")"
root=$PWD
. ./scripts/env.sh

dotnet build norletro.csproj -nologo -v q || exit 1
dotnet build stubs/PlcStandIn/PlcStandIn.csproj -nologo -v q -c Release || exit 1

fifo=${NORLETRO_PLC_FIFO:-/tmp/norletro-plc}
rm -f "$fifo" && mkfifo "$fifo" || exit 1
# Held open for reading and writing, so the stand-in never reads an end of input.
exec 3<>"$fifo"
mono stubs/PlcStandIn/bin/Release/net48/PlcStandIn.exe <&3 &
plc_pid=$!
trap 'kill $plc_pid ${wm_pid:-} ${xvfb_pid:-} 2>/dev/null; rm -f "$fifo"' EXIT

# On its own Xvfb, a window manager (Debian's openbox) keeps the maximised backdrop behind the window.
if [ -n "${xvfb_pid:-}" ]; then
    command -v openbox >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq openbox >/dev/null; } || exit 1
    openbox >/dev/null 2>&1 &
    wm_pid=$!
fi

cd bin/Debug/net48
PATH="$root/stubs/hosts:$PATH" mono norletro.exe
