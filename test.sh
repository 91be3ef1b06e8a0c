#!/usr/bin/env bash
# Installs if needed, builds everything, starts what the tests need (MariaDB, the upgrade site, the
# stand-in CAD sync server), runs all the tests and stops what it started.
set -e
cd "$(dirname "$0")"
root=$(pwd)
./install.sh
dotnet build tests/AppUpgrade.Tests.csproj
mysqladmin ping >/dev/null 2>&1 && db_was_up=1 || db_was_up=
[ -e '/d:\cadimgs' ] && drives_were_there=1 || drives_were_there=
scripts/start-db.sh
started=()
stop() {
  for pid in "${started[@]}"; do kill "$pid" 2>/dev/null || true; done
  wait 2>/dev/null || true
  [ -n "$db_was_up" ] || service mariadb stop >/dev/null 2>&1 || true
  if [ -z "$drives_were_there" ] && rmdir '/d:\cadimgs' 2>/dev/null; then rm -f '/D:\CADImgs' '/D:\CADImgs\'; fi
}
trap stop EXIT
wait_port() {
  for _ in $(seq 240); do
    case $(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$1/") in 000|5*) sleep 0.5 ;; *) return 0 ;; esac
  done
  echo "nothing answers on port $1" >&2; return 1
}
mkdir -p AppUpgrade/Web/temp
MONO_IOMAP=all scripts/serve-aspnet.sh AppUpgrade/Web 13120 > /tmp/appupgrade-web.log 2>&1 &
started+=($!)
scripts/serve-aspnet.sh stubs/CADSyncServer 13130 > /tmp/cadsync-server.log 2>&1 &
started+=($!)
scripts/cad-drives.sh
wait_port 13120
wait_port 13130
runner="$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
tests="$root/tests/bin/Debug/net48/AppUpgrade.Tests.dll"
# The client and the site run with MONO_IOMAP=all; CAD image sync runs without it from the folder / (shared/DESIGN.md).
MONO_IOMAP=all mono "$runner" "$tests" -notrait Part=CAD
(cd / && mono "$runner" "$tests" -trait Part=CAD)
