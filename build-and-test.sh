#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/PRITEVEL.Tests/PRITEVEL.Tests.csproj -c Release
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/PRITEVEL.Tests/bin/Release/net48
MONO_IOMAP=all xvfb-run -a mono "$runner" PRITEVEL.Tests.dll -parallel none
