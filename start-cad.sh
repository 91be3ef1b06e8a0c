#!/usr/bin/env bash
# Starts the stand-in CAD sync server (stubs/CADSyncServer on 127.0.0.1:13130) and the CAD image sync
# program (CADImgSync/Forms) from the folder /, under Xvfb when there is no display; the server stops
# with the program.
set -e
cd "$(dirname "$0")"
[ -n "$DISPLAY" ] || exec xvfb-run -a "$0" "$@"
./install.sh >/dev/null
dotnet build CADImgSync/Forms/CADImgSync.Forms.csproj >/dev/null
scripts/cad-drives.sh
scripts/serve-aspnet.sh stubs/CADSyncServer 13130 > /tmp/cadsync-server.log 2>&1 &
server=$!
trap 'kill $server' EXIT
program=$(pwd)/CADImgSync/Forms/bin/Debug/net48/CADImgSync.Forms.exe
cd /
mono "$program"
