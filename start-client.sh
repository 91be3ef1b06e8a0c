#!/usr/bin/env bash
# Starts the upgrade client (AppUpgrade/Client) for the main program named by $1, in the client's output
# folder where its AppSynCfg.xml lies; under Xvfb when there is no display.
set -e
cd "$(dirname "$0")"
[ -n "$DISPLAY" ] || exec xvfb-run -a "$0" "$@"
dotnet build AppUpgrade/Client/AppUpgrade.Client.csproj >/dev/null
cd AppUpgrade/Client/bin/Debug/net48
MONO_IOMAP=all exec mono AppUpgrade.Client.exe "$@"
