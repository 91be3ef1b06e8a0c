#!/usr/bin/env bash
# Starts the upgrade client (001) for the main program named by $1, in the client's output folder
# where its AppSynCfg.xml lies; under Xvfb when there is no display.
set -e
cd "$(dirname "$0")"
[ -n "$DISPLAY" ] || exec xvfb-run -a "$0" "$@"
dotnet build 001_AppUpgradeClient/src/AppUpgrade.Client.csproj >/dev/null
cd 001_AppUpgradeClient/src/bin/Debug/net48
MONO_IOMAP=all exec mono AppUpgrade.Client.exe "$@"
