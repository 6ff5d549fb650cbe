#!/usr/bin/env bash
# Builds the add-in, its stand-ins and the tests, then runs the tests with Mono under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TelnoRa.slnx -nologo -v q
bash stubs/Native/build.sh stubs/Native/bin
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# The tests get a home of their own: Mono keeps the registry under $HOME.
export HOME="$(mktemp -d)" MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/stubs/Native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
set +e
xvfb-run -a -s "-screen 0 1024x768x24" mono "$runner" tests/bin/Debug/net48/TelnoRa.Tests.dll -noshadow "$@" | tee "$HOME/out.txt"
status=${PIPESTATUS[0]}
set -e
# The plain closing line: "N passed, N failed".
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$HOME/out.txt" | tail -1 \
    | awk -F'[:,] *' '{ printf "%d passed, %d failed, %d skipped\n", $2-$4-$6-$8, $4+$6, $8 }'
exit $status
