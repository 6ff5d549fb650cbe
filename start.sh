#!/usr/bin/env bash
# Starts the host example with the add-in under the current display: usage ./start.sh [presentation file]
set -euo pipefail
cd "$(dirname "$0")"
# The add-in's registry values (Mono keeps HKCU under $HOME), written only when missing so that
# a language or home folder chosen in Settings stays for the next start.
values="$HOME/.mono/registry/CurrentUser/software/dalvavio/telnora/values.xml"
if ! grep -qs 'name="HomeDirectory"' "$values"; then
    mkdir -p "$(dirname "$values")"
    home="$(printf '%s' "$PWD/home" | sed 's/&/\&amp;/g; s/</\&lt;/g; s/>/\&gt;/g')"
    {
        grep -v '</values>' "$values" 2>/dev/null || echo '<values>'
        printf '<value name="HomeDirectory"\ntype="string">%s</value>\n' "$home"
        grep -qs 'name="Language"' "$values" || printf '<value name="Language"\ntype="string">en-US</value>\n'
        echo '</values>'
    } > "$values.new"
    mv "$values.new" "$values"
fi
dotnet build stubs/Host/Host.csproj -nologo -v q
bash stubs/Native/build.sh stubs/Native/bin
export MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/stubs/Native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
exec mono stubs/Host/bin/Debug/net48/Host.exe "$@"
