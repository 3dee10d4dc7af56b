#!/usr/bin/env bash
# Starts the stand-ins on 127.0.0.1: MariaDB (for the ERP's SQL Server/Oracle database) in its own data folder.
# Usage: stubs/start.sh [--fresh]   (--fresh drops and reloads the database)
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
run="$root/.run"; data="$run/mariadb"; sock="$run/mariadb.sock"; port=3307
mkdir -p "$run"
sql() { mariadb --socket="$sock" -uroot "$@"; }
if ! sql -e "select 1" >/dev/null 2>&1; then
  if [ ! -d "$data/mysql" ]; then
    mariadb-install-db --user=root --datadir="$data" --lower-case-table-names=1 --auth-root-authentication-method=normal >"$run/mariadb-install.log" 2>&1
  fi
  mariadbd --user=root --datadir="$data" --socket="$sock" --port=$port --bind-address=127.0.0.1 \
    --lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    --pid-file="$run/mariadb.pid" --log-error="$run/mariadb.err" >/dev/null 2>&1 &
  for i in $(seq 1 60); do sql -e "select 1" >/dev/null 2>&1 && break; sleep 0.5; done
fi
if [ "${1:-}" = "--fresh" ]; then sql -e "drop database if exists erp"; fi
if ! sql -e "use erp" >/dev/null 2>&1; then
  sql -e "create database erp character set utf8mb4 collate utf8mb4_general_ci;
          create user if not exists 'erp'@'127.0.0.1' identified by 'erp123'; grant all on erp.* to 'erp'@'127.0.0.1';"
  for f in "$root"/002_TelriNix/sql/*.sql "$root"/stubs/db/*.sql; do [ -f "$f" ] && sql erp < "$f"; done
fi
echo "MariaDB: Server=127.0.0.1;Port=$port;Database=erp;User ID=erp;Password=erp123"
