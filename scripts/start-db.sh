#!/usr/bin/env bash
# Starts MariaDB when it is not running, and creates the site's database from its .sql file when it
# is missing; the same for the accounts database (SQLite).
set -e
cd "$(dirname "$0")/.."
mysqladmin ping >/dev/null 2>&1 || service mariadb start >/dev/null
mysql -e "USE SoftUpgradeDB" 2>/dev/null || mysql < AppUpgrade/Web/App_Data/SoftUpgradeDB.sql
accounts=AppUpgrade/Web/App_Data/aspnetdb
sqlite3 $accounts.sqlite "SELECT 1 FROM Users" >/dev/null 2>&1 || sqlite3 $accounts.sqlite < $accounts.sql
