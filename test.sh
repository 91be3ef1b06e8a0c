#!/usr/bin/env bash
# Installs if needed, builds everything, starts what the tests need, runs all the tests and stops
# what it started.
set -e
cd "$(dirname "$0")"
root=$(pwd)
./install.sh
dotnet build tests/AppUpgrade.Tests.csproj
runner="$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
MONO_IOMAP=all mono "$runner" "$root/tests/bin/Debug/net48/AppUpgrade.Tests.dll"
