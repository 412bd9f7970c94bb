#!/usr/bin/env bash
# Builds the stubs, the module, the example and the tests, then runs the tests under Mono on a
# virtual X display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q
dotnet build tests/Tests.csproj -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all
status=0
xvfb-run -a mono "$runner" tests/bin/Debug/net48/LockboxGroupEntry.Tests.dll -parallel none -noshadow "$@" | tee /tmp/lockbox-tests.out || status=$?
# The runner's summary as the plain closing line: N passed, N failed.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/lockbox-tests.out |
    awk '{ t += $1; e += $2; f += $3; s += $4 } END { printf "%d passed, %d failed, %d skipped\n", t - e - f - s, e + f, s }'
exit $status
