#!/bin/bash
# Stand-in for the DataLogger's serial cable (see README): starts a pty pair (socat) and the DataLogger
# stand-in on one end, in the background, for a run of DL5m. Builds nothing (dotnet build DataLogger.csproj first).
# Usage: start.sh RUN_DIR [DataLogger options: --serial N --firmware M.m --caldate "yyyy-MM-dd HH:mm"|-DAYS
#                          --offset PSI --offset-file PATH --profile PATH]
# RUN_DIR/COM1 is DL5m's end (DL5m runs in RUN_DIR with LD_PRELOAD=<output>/ptyshim.so), RUN_DIR/DLdev the
# stand-in's; each number written to RUN_DIR/DLpsi becomes the present psi.
set -e
[ -n "$1" ] || { sed -n '4,5p' "$0" >&2; exit 2; }
run=$(mkdir -p "$1" && cd "$1" && pwd); shift
here=$(cd "$(dirname "$0")" && pwd)
exe=$(ls -t "$here"/bin/*/net48/DataLogger.exe 2>/dev/null | head -1)
[ -n "$exe" ] || { echo "not built: dotnet build $here/DataLogger.csproj" >&2; exit 1; }
rm -f "$run/COM1" "$run/DLdev"
socat pty,raw,echo=0,link="$run/COM1" pty,raw,echo=0,link="$run/DLdev" >/dev/null 2>"$run/socat.log" &
socat_pid=$!
for i in $(seq 50); do [ -e "$run/COM1" ] && [ -e "$run/DLdev" ] && break; sleep 0.1; done
[ -e "$run/COM1" ] || { echo "socat made no $run/COM1 (see $run/socat.log)" >&2; kill $socat_pid; exit 1; }
[ -p "$run/DLpsi" ] || mkfifo "$run/DLpsi"
mono "$exe" --device "$run/DLdev" "$@" 0<>"$run/DLpsi" >"$run/DataLogger.log" 2>&1 &
dl_pid=$!
echo "DataLogger stand-in (pid $dl_pid) on $run/DLdev, socat (pid $socat_pid) joins it to $run/COM1; log $run/DataLogger.log"
echo "DL5m: run it in $run with LD_PRELOAD=$(dirname "$exe")/ptyshim.so"
echo "pressure: echo PSI > $run/DLpsi"
echo "stop: kill $dl_pid $socat_pid"
