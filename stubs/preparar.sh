#!/usr/bin/env bash
# Prepares this machine as the pharmacy system's installer would: installs Mono and PostgreSQL
# when missing, starts the local PostgreSQL 15 cluster (127.0.0.1:5432) if it is down, and creates
# role sistema and the database named by $1 from the domain part's schema when it is absent
# (afresh when $2 is "novo"), with bytea_output escape as the pharmacy system's server gives it.
set -euo pipefail
banco=${1:?nome do banco}
raiz=$(cd "$(dirname "$0")/.." && pwd)
faltam=$(for p in mono-devel mono-4.0-service postgresql; do dpkg -s $p >/dev/null 2>&1 || echo $p; done)
if [ -n "$faltam" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $faltam
fi
pg_lsclusters -h | grep -q '^15 *main .*online' || pg_ctlcluster 15 main start
export PGPASSWORD=YOUR_DB_PASSWORD
sql() { su postgres -c "psql -qAt -v ON_ERROR_STOP=1 -c \"$1\""; }
[ -n "$(sql "SELECT 1 FROM pg_roles WHERE rolname='sistema'")" ] || sql "CREATE ROLE sistema LOGIN PASSWORD '$PGPASSWORD'"
[ "${2:-}" != novo ] || sql "DROP DATABASE IF EXISTS $banco WITH (FORCE)"
if [ -z "$(sql "SELECT 1 FROM pg_database WHERE datname='$banco'")" ]; then
  sql "CREATE DATABASE $banco OWNER sistema"
  sql "ALTER DATABASE $banco SET bytea_output = 'escape'"
  psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U sistema -d "$banco" -f "$raiz/DashboardService.Dominio/schema.sql"
fi
