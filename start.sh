#!/usr/bin/env bash
# Starts the host example with the add-in under the current display: usage ./start.sh [presentation file]
set -euo pipefail
cd "$(dirname "$0")"
# The add-in's registry values (Mono keeps HKCU under $HOME), written only when missing so that
# a language or home folder chosen in Settings stays for the next start.
values="$HOME/.mono/registry/CurrentUser/software/dalvavio/telnora/values.xml"
mkdir -p "$(dirname "$values")"
[ -s "$values" ] || echo '<values></values>' > "$values"
add() {
    grep -qs "name=\"$1\"" "$values" ||
        sed -i "s|</values>|<value name=\"$1\" type=\"string\">$(printf '%s' "$2" | sed 's/[&|\\]/\\&/g')</value></values>|" "$values"
}
add HomeDirectory "$PWD/home"
add Language en-US
# The multi-site servers: the relay of stubs/Relay on this machine (README).
add Servers 127.0.0.1:8888
dotnet build stubs/Host/Host.csproj -nologo -v q
bash stubs/Native/build.sh stubs/Native/bin
export MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/stubs/Native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
exec mono stubs/Host/bin/Debug/net48/Host.exe "$@"
