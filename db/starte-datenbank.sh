#!/usr/bin/env bash
# Starts MariaDB on 127.0.0.1:3307 with a data folder of its own (.daten/) and loads db/schema.sql
# when the database is new; installs mariadb-server with apt-get when it is missing.
set -euo pipefail
cd "$(dirname "$0")/.."
command -v mariadbd >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null; }
daten="$PWD/.daten"
sql=(mariadb --socket="$daten/mariadb.sock" --user=root)
mkdir -p "$daten"
[ -d "$daten/mysql/mysql" ] || mariadb-install-db --user=root --datadir="$daten/mysql" >"$daten/install.log" 2>&1
if ! "${sql[@]}" -e "SELECT 1" >/dev/null 2>&1; then
  mariadbd --user=root --datadir="$daten/mysql" --socket="$daten/mariadb.sock" --pid-file="$daten/mariadb.pid" \
    --bind-address=127.0.0.1 --port=3307 >"$daten/mariadb.log" 2>&1 &
  for _ in $(seq 60); do "${sql[@]}" -e "SELECT 1" >/dev/null 2>&1 && break; sleep 1; done
fi
if ! "${sql[@]}" -e "USE backend" >/dev/null 2>&1; then
  "${sql[@]}" < db/schema.sql
  "${sql[@]}" -e "CREATE USER IF NOT EXISTS 'backend'@'127.0.0.1' IDENTIFIED BY 'backend'; GRANT ALL ON backend.* TO 'backend'@'127.0.0.1';"
fi
echo "MariaDB: 127.0.0.1:3307, database backend"
