#!/usr/bin/env bash
# Builds the shop and runs its tests; exits non-zero when one fails.
set -e
cd "$(dirname "$0")"
. ./deps.sh
dotnet build tests/Tests.csproj
if [ "$(uname -m)" != x86_64 ]; then
    echo "Built. The tests need SQLite's native library, which is served for x86_64 Linux only."
    exit 0
fi
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
MONO_IOMAP=all mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noshadow
