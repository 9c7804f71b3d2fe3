#!/usr/bin/env bash
# Starts DL5m under Mono with the stand-ins it needs (see README): the DataLogger on COM1, the Vault and
# update servers on 127.0.0.1, the device programs and the hand-held's registry; Xvfb when there is no display.
# Usage: run.sh [RUN_DIR]   (default ./run; a run keeps its reports, registry and photos there)
# The hand-held's settings: DL5M_SERIAL, DL5M_MODEL, DL5M_CAMERA, DL5M_CAMERA_IMAGE, DL5M_GPS_FILE, DL5M_WIFI,
# DL5M_PHONE_RADIO, DL5M_SIM, DL5M_PHONE_SIGNAL, DL5M_CRADLE, DL5M_BLUETOOTH, DL5M_SCANNER; the DataLogger's:
# DL_SERIAL, DL_FIRMWARE, DL_CALDATE, DL_OFFSET, DL_PROFILE; servers: VAULT_PORT, UPDATE_PORT, UPDATE_VERSION.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$(mkdir -p "${1:-$ROOT/run}" && cd "${1:-$ROOT/run}" && pwd)
flock /tmp/build.lock dotnet build "$ROOT/DL5m.slnx" -nologo -v q >/dev/null
BIN="$ROOT/DL5m/bin/Debug/net48"
export HOME="$RUN/home" MONO_REGISTRY_PATH="$RUN/registry" MONO_IOMAP=all DL5M_RUN="$RUN"
export DL5M_SERIAL="${DL5M_SERIAL-RX10042}" DL5M_MODEL="${DL5M_MODEL-8}" DL5M_CAMERA="${DL5M_CAMERA-1}"
export DL5M_GPS_FILE="${DL5M_GPS_FILE-$ROOT/stubs/gps.txt}"
VAULT_PORT=${VAULT_PORT:-18092} UPDATE_PORT=${UPDATE_PORT:-18093}
pids=()
trap 'kill ${pids[@]+"${pids[@]}"} 2>/dev/null || true' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :77 -screen 0 1024x768x24 >/dev/null 2>&1 & pids+=($!); export DISPLAY=:77; sleep 1
fi
bash "$ROOT/stubs/DeviceRegistry/seed.sh" "$MONO_REGISTRY_PATH" "$HOME/.mono/registry"
DATA="$HOME/.mono/registry/CurrentUser/software/alretix/dl5/data"
[ -e "$DATA/values.xml" ] || { mkdir -p "$DATA"; printf '<values>\n<value name="Vault URL" type="string">http://127.0.0.1:%s/dv/ws.action</value>\n<value name="Update URL" type="string">http://127.0.0.1:%s/dl5m/update</value>\n</values>\n' "$VAULT_PORT" "$UPDATE_PORT" > "$DATA/values.xml"; }
bash "$ROOT/stubs/DevicePrograms/install.sh" "$RUN"
[ -e "$RUN/vault-users.txt" ] || echo "demo demo1234" > "$RUN/vault-users.txt"
mono "$ROOT/stubs/Vault/bin/Debug/net48/Vault.exe" "$VAULT_PORT" "$RUN/vault-users.txt" "$RUN/vault" > "$RUN/vault.log" 2>&1 & pids+=($!)
[ -e "$RUN/DL5m-setup.cab" ] || echo "DL5m setup" > "$RUN/DL5m-setup.cab"
mono "$ROOT/stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe" "$UPDATE_PORT" "${UPDATE_VERSION:-v1.1.2}" "$RUN/DL5m-setup.cab" > "$RUN/update.log" 2>&1 & pids+=($!)
out=$(bash "$ROOT/stubs/DataLogger/start.sh" "$RUN" ${DL_PROFILE:+--profile "$DL_PROFILE"})
pids+=($(echo "$out" | sed -n 's/^stop: kill //p'))
cd "$RUN"
LD_PRELOAD="$ROOT/stubs/DataLogger/bin/Debug/net48/ptyshim.so" mono "$BIN/DL5m.exe"
