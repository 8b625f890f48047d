#!/usr/bin/env bash
# Installs what is missing (Mono, PostgreSQL), starts PostgreSQL, recreates the lobby database
# from 002_Model/sql, builds the solution and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null || ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete postgresql >/dev/null
fi

service postgresql start >/dev/null
as_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; }
as_postgres "-c 'DROP DATABASE IF EXISTS lobby'"
as_postgres "-c 'DROP ROLE IF EXISTS lobby'"
as_postgres "-c \"CREATE ROLE lobby LOGIN PASSWORD 'lobby'\""
as_postgres "-c 'CREATE DATABASE lobby OWNER lobby'"
for f in 002_Model/sql/*.sql; do
    PGPASSWORD=lobby psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U lobby -d lobby -f "$f"
done

dotnet build BackEnd.sln
# The tests reach the chat stand-in as chat.example, pointed at this machine for this command only.
unshare -m sh -c 'mount --bind stubs/ChatServer/hosts /etc/hosts
    mono stubs/ChatServer/bin/Debug/net48/ChatServer.exe token-1=1 token-2=2 & server=$!
    dotnet test BackEnd.sln --no-build; status=$?
    kill $server
    exit $status'
