#!/usr/bin/env bash
# Builds the whole program and runs all tests under Mono, in a virtual display of its own
# (xvfb-run) when no DISPLAY is set. Extra arguments go to the xunit console runner.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Program.slnx -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
run=(mono "$runner" tests/bin/Debug/Tests.dll -nocolor "$@")
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" "${run[@]}"
fi
exec "${run[@]}"
