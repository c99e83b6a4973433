#!/bin/bash
# Builds the stand-ins in stubs/, the library, the program and the tests into bin/.
set -e
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -o bin/libgdiplus565.so stubs/gdiplus565/gdiplus565.c -Wl,--no-as-needed /usr/lib/libgdiplus.so.0 -ldl -lpthread
gcc -shared -fPIC -O2 -o bin/libptymodem.so stubs/ptymodem/ptymodem.c -ldl
# Mono's own config, with gdiplus pointed at the shim
sed -E "s#(dll=\"gdiplus(\.dll)?\" target=)\"[^\"]*\"#\1\"$PWD/bin/libgdiplus565.so\"#" /etc/mono/config > bin/mono.config
dotnet build GarviRenEditor.slnx -c Release -v q -nologo
