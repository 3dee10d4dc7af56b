#!/usr/bin/env bash
# Starts the stand-ins on 127.0.0.1: MariaDB (for the ERP's SQL Server/Oracle database) in its own data folder,
# the HTTP stand-in of the tax platforms (stubs/StandIn) on port 8800 (given the database for the platform's push of input invoices),
# the SMTP stand-in on port 25 and a CUPS PDF printer.
# The stand-in programs are built by `dotnet build ZalleTor.sln`.
# Usage: stubs/start.sh [--fresh]   (--fresh reloads the database and empties the HTTP stand-in's state)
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
  for f in "$root"/TelriNix/sql/*.sql "$root"/stubs/db/*.sql; do [ -f "$f" ] && sql erp < "$f"; done
fi
conn="Server=127.0.0.1;Port=$port;Database=erp;User ID=erp;Password=erp123"
echo "MariaDB: $conn"
standin="$run/standin"
if [ "${1:-}" = "--fresh" ] && [ -f "$run/standin.pid" ]; then
  kill "$(cat "$run/standin.pid")" 2>/dev/null || true; rm -rf "$standin" "$run/standin.pid"
  for i in $(seq 1 40); do curl -s http://127.0.0.1:8800/ >/dev/null 2>&1 || break; sleep 0.25; done
fi
if ! curl -s -X POST http://127.0.0.1:8800/ApiToken/ApiGetVersion >/dev/null 2>&1; then
  mono "$root/stubs/StandIn/bin/Debug/net48/StandIn.exe" 8800 "$standin" --db "$conn" >"$run/standin.out" 2>&1 &
  echo $! >"$run/standin.pid"
  for i in $(seq 1 60); do curl -s -X POST http://127.0.0.1:8800/ApiToken/ApiGetVersion >/dev/null 2>&1 && break; sleep 0.5; done
fi
echo "Tax platforms, update and file server: http://127.0.0.1:8800"

# --- SMTP stand-in (the mail provider's server): 127.0.0.1:25 with STARTTLS; its certificate (for "localhost") is made once per machine
# in /var/lib/smtp-standin and trusted system-wide (update-ca-certificates, whose Mono hook runs cert-sync); each message is kept in
# .run/smtp/mail/*.eml
smtp="$run/smtp"; certs=/var/lib/smtp-standin; crt=/usr/local/share/ca-certificates/smtp-standin.crt
mkdir -p "$smtp" "$certs"
if [ ! -f "$certs/cert.pfx" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" \
    -keyout "$certs/key.pem" -out "$certs/cert.pem" >/dev/null 2>&1
  openssl pkcs12 -export -in "$certs/cert.pem" -inkey "$certs/key.pem" -out "$certs/cert.pfx" -passout pass: \
    -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
fi
cp "$certs/cert.pfx" "$smtp/cert.pfx"
if ! cmp -s "$certs/cert.pem" "$crt"; then cp "$certs/cert.pem" "$crt"; update-ca-certificates >/dev/null 2>&1; fi
if ! (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null; then
  nohup mono "$root/stubs/SmtpStandIn/bin/Debug/net48/SmtpStandIn.exe" 25 "$smtp" >"$smtp/server.log" 2>&1 &
  for i in $(seq 1 40); do (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null && break; sleep 0.25; done
fi

# --- Printer stand-in: CUPS with the cups-pdf queue "PDF" for PrintDocument; each job lands as a PDF in ~/PDF of the printing user (root: /root/PDF)
pgrep -x cupsd >/dev/null || { cupsd; for i in $(seq 1 40); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.25; done; }
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd >/dev/null 2>&1
