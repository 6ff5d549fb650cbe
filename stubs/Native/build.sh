#!/bin/sh
# Builds the native stand-ins libole32.so and libuser32.so into the folder given (default: .); put it on LD_LIBRARY_PATH for Mono.
set -e
out="${1:-.}"
here="$(dirname "$0")"
mkdir -p "$out"
gcc -shared -fPIC -O2 -o "$out/libole32.so" "$here/ole32.c"
gcc -shared -fPIC -O2 -o "$out/libuser32.so" "$here/user32.c" -lX11 -lpthread
