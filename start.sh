#!/bin/bash
# Builds and starts the editor: on $DISPLAY when set, else under xvfb-run.
set -e
cd "$(dirname "$0")"
./build.sh
export MONO_CONFIG=$PWD/bin/mono.config
exe=001_GarviRenEditor/bin/Release/net48/GarviRenEditor.exe
if [ -n "$DISPLAY" ]; then mono $exe; else xvfb-run -a mono $exe; fi
