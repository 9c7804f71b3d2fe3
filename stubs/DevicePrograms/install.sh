#!/bin/sh
# Stand-in for the hand-held's program folders: makes the paths by which DL5m starts device
# programs resolve under Mono, each to a copy of the one stand-in (Program.cs).
# Usage: install.sh RUN_DIR   (RUN_DIR is DL5m's working folder)
# Mono's Process.Start turns "\Windows\ScanAgent.exe" into /Windows/ScanAgent.exe (with or without
# MONO_IOMAP) and runs a managed .exe with mono; File.Exists needs MONO_IOMAP=all for such paths.
# A bare "clock.exe" is found in the working folder only (Mono finds it on PATH, but then mono
# cannot open it by the bare name).
set -e
RUN_DIR=${1:?usage: install.sh RUN_DIR}
HERE=$(cd "$(dirname "$0")" && pwd)

EXE="$HERE/bin/Debug/net48/DeviceProgram.exe"
mkdir -p /Windows "/Program Files/Start" "$RUN_DIR"
for NAME in ScanAgent ctlpnl awcpwrcd awcpwr; do
    cp "$EXE" "/Windows/$NAME.exe"
done
cp "$EXE" "/Program Files/Start/CellStart.exe"
cp "$EXE" "$RUN_DIR/clock.exe"
