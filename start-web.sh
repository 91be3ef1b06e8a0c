#!/usr/bin/env bash
# Starts the upgrade site (002) with its database on 127.0.0.1:13120; runs until stopped.
set -e
cd "$(dirname "$0")"
./install.sh >/dev/null
scripts/start-db.sh
dotnet build 002_AppUpgrade/src/AppUpgrade/Web/AppUpgrade.Web.csproj >/dev/null
mkdir -p 002_AppUpgrade/src/AppUpgrade/Web/temp
MONO_IOMAP=all exec scripts/serve-aspnet.sh 002_AppUpgrade/src/AppUpgrade/Web 13120
