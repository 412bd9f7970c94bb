#!/usr/bin/env bash
# Builds the stubs, the module, the example and the tests, then runs the tests under Mono on a
# virtual X display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q
dotnet build tests/Tests.csproj -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all
xvfb-run -a mono "$runner" tests/bin/Debug/net48/LockboxGroupEntry.Tests.dll -parallel none -noshadow "$@"
