#!/usr/bin/env bash
# Stand-in for the warehouse database: as root on this machine, starts PostgreSQL, creates the role
# and database sga if missing, and loads sga.sql (schema, package functions, sample data) afresh.
set -euo pipefail
cd "$(dirname "$0")"
pg_lsclusters -h | grep -q online || service postgresql start
como_postgres() { runuser -u postgres -- "$@"; }
como_postgres psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'sga'" | grep -q 1 ||
  como_postgres psql -qc "CREATE ROLE sga LOGIN PASSWORD 'sga'"
como_postgres psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'sga'" | grep -q 1 || como_postgres createdb -O sga sga
PGPASSWORD=sga psql -h 127.0.0.1 -U sga -d sga -q -v ON_ERROR_STOP=1 -f sga.sql
