#!/usr/bin/env bash
# Starts the upgrade site (AppUpgrade/Web) with its database on 127.0.0.1:13120; runs until stopped.
set -e
cd "$(dirname "$0")"
./install.sh >/dev/null
scripts/start-db.sh
dotnet build AppUpgrade/Web/AppUpgrade.Web.csproj >/dev/null
mkdir -p AppUpgrade/Web/temp
MONO_IOMAP=all exec scripts/serve-aspnet.sh AppUpgrade/Web 13120
