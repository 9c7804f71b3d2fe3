#!/usr/bin/env bash
# Builds everything and runs all tests (xunit on net48 through Mono, under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build DL5m.slnx
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1024x768x24" dotnet test DL5m.slnx --no-build
fi
dotnet test DL5m.slnx --no-build
