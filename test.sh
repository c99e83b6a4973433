#!/bin/bash
# Builds everything and runs the tests under Xvfb with the RGB565 shim and the pty modem lines.
set -e
cd "$(dirname "$0")"
./build.sh
export MONO_CONFIG=$PWD/bin/mono.config
xvfb-run -a env LD_PRELOAD=$PWD/bin/libptymodem.so mono ${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Release/net48/Tests.dll -noappdomain
