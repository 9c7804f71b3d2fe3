#!/usr/bin/env bash
# Stand-in for the hand-held's own registry: the keys that a set-up device already holds and that
# SetupNomad opens (it does not create them), written in Mono's registry layout.
# Usage: seed.sh MACHINE_REGISTRY_DIR USER_REGISTRY_DIR   (MONO_REGISTRY_PATH and $HOME/.mono/registry)
set -eu
key() {  # key DIR [name type value]...
  local dir="$1"; shift
  [ -e "$dir/values.xml" ] && return 0
  mkdir -p "$dir"
  { echo "<values>"
    while [ $# -ge 3 ]; do echo "<value name=\"$1\" type=\"$2\">$3</value>"; shift 3; done
    echo "</values>"; } > "$dir/values.xml"
}
M="$1/LocalMachine"; U="$2/CurrentUser"
key "$M/system/currentcontrolset/gps intermediate driver" IsEnabled int 1
key "$M/system/currentcontrolset/gps intermediate driver/multiplexer" DriverInterface string COM4:
key "$M/system/currentcontrolset/gps intermediate driver/multiplexer/activedevice" Index int 4
key "$M/drivers/builtin/instantfix" EnableAGPS int 0
for k in 40c1 40c2 40c3 40c4 40c6; do key "$M/software/microsoft/shell/keys/$k"; done
key "$M/software/microsoft/today/items/gpsplugin" Enabled int 1
key "$M/software/microsoft/shell/rai" SessionTimeout int 0
key "$U/controlpanel/backlight" ACTimeout int 0
