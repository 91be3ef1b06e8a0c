#!/usr/bin/env bash
# Installs, as root, what building, testing and starting the three parts need. Safe to run twice.
set -e
need=""
for p in mono-complete mono-fastcgi-server4 nginx-light xvfb xauth fonts-wqy-microhei mariadb-server sqlite3; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $need
fi
command -v dotnet >/dev/null || { echo "install.sh: the .NET SDK (dotnet) is needed" >&2; exit 1; }
