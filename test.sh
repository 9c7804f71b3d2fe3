#!/usr/bin/env bash
# Builds everything and runs all tests (xunit on net48 through Mono, under Xvfb when there is no display).
# The tests run as the hand-held would: their own home (reports, registry) and the device registry stand-in.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build DL5m.slnx
T=$(mktemp -d)
export DOTNET_CLI_HOME="$HOME" NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
export HOME="$T/home" MONO_REGISTRY_PATH="$T/registry" MONO_IOMAP=all
# The test host loads DL5m.exe in its own way; the device stand-in is found beside the tests.
export LD_LIBRARY_PATH="$PWD/tests/DL5m.Tests/bin/Debug/net48"
bash stubs/DeviceRegistry/seed.sh "$MONO_REGISTRY_PATH" "$HOME/.mono/registry"
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1024x768x24" dotnet test DL5m.slnx --no-build
fi
dotnet test DL5m.slnx --no-build
