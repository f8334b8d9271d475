#!/usr/bin/env bash
# Stand-in for the program's SQL Server: starts a PostgreSQL server (Debian's package) on
# 127.0.0.1:5432 in a data folder of its own, unless one already answers there, and creates the
# database from src/Pharmacy/POS/Win/SqlSchema/*.sql (in name order) when it is absent.
# Run as root (the server runs as the postgres user). Idempotent; quick when all is in place.
# Settings: PHARMACY_PGDATA (default /var/tmp/pharmacy-pg), PHARMACY_DB (default pharmacy).
set -euo pipefail
schema="$(cd "$(dirname "$0")/../src/Pharmacy/POS/Win/SqlSchema" && pwd)"
data="${PHARMACY_PGDATA:-/var/tmp/pharmacy-pg}"
db="${PHARMACY_DB:-pharmacy}"
bin=/usr/lib/postgresql/15/bin
[ -x "$bin/pg_ctl" ] || bin="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n1)"
[ -x "$bin/pg_ctl" ] || { echo "postgres.sh: PostgreSQL is not installed (apt-get install postgresql)" >&2; exit 1; }
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
sql() { PGOPTIONS="-c client_min_messages=warning" psql -h 127.0.0.1 -p 5432 -U postgres -X -q -A -t -v ON_ERROR_STOP=1 "$@"; }

if ! "$bin/pg_isready" -q -h 127.0.0.1 -p 5432; then
    if [ ! -s "$data/PG_VERSION" ]; then
        mkdir -p "$data"
        [ "$(id -u)" = 0 ] && chown postgres:postgres "$data"
        chmod 700 "$data"
        as_pg "$bin/initdb" -D "$data" -U postgres --auth=trust -E UTF8 --locale=C.UTF-8 >/dev/null
    fi
    as_pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w -t 60 \
        -o "-c listen_addresses=127.0.0.1 -p 5432 -k $data" start >/dev/null
fi

# A database made from other schema files than these is made again.
hash="$(cat "$schema"/*.sql | sha1sum | cut -c1-40)"
if [ "$(sql -d postgres -c "SELECT 1 FROM pg_database WHERE datname = '$db'")" = 1 ] && [ "$(cat "$data/schema-$db.sha1" 2>/dev/null)" != "$hash" ]; then
    sql -d postgres -c "DROP DATABASE $db WITH (FORCE)"
fi
if [ "$(sql -d postgres -c "SELECT 1 FROM pg_database WHERE datname = '$db'")" != 1 ]; then
    # Built under a temporary name and renamed when complete, so a failed run leaves no half database.
    sql -d postgres -c "DROP DATABASE IF EXISTS ${db}_building" -c "CREATE DATABASE ${db}_building"
    for f in "$schema"/*.sql; do sql -d "${db}_building" -f "$f" >/dev/null; done
    sql -d postgres -c "ALTER DATABASE ${db}_building RENAME TO $db"
    echo "$hash" > "$data/schema-$db.sha1"
    echo "postgres.sh: database $db created from $schema"
fi
