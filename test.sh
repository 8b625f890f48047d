#!/usr/bin/env bash
# Installs what is missing, builds the solution and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null
fi

dotnet build BackEnd.sln
dotnet test BackEnd.sln --no-build
