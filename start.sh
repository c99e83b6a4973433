#!/bin/bash
# Builds and starts the editor: on $DISPLAY when set, else under xvfb-run. A socat pty pair stands
# in for the serial cable, with the device stand-in on its far end; both stop with the editor.
set -e
cd "$(dirname "$0")"
./build.sh
export MONO_CONFIG=$PWD/bin/mono.config
rm -f bin/port bin/device-port
socat pty,raw,echo=0,link=bin/port pty,raw,echo=0,link=bin/device-port & socat=$!
trap 'kill $device $socat 2>/dev/null' EXIT
while [ ! -e bin/port ] || [ ! -e bin/device-port ]; do sleep 0.1; done
mono stubs/GarviRenDevice/bin/Release/net48/GarviRenDevice.exe bin/device-port bin/device & device=$!
echo "Serial port to type into the editor's port box: $(readlink -f bin/port)"
echo "The device stores what it receives in $PWD/bin/device"
run="env LD_PRELOAD=$PWD/bin/libptymodem.so mono GarviRenEditor/bin/Release/net48/GarviRenEditor.exe"
if [ -n "$DISPLAY" ]; then $run; else xvfb-run -a $run; fi
