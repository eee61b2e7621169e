#!/bin/bash
# The example: starts the servers as scripts/test.sh does, builds example/ and runs it on Firebird (D,
# the default) or on the Symfoware stand-in (F).
set -e
cd "$(dirname "$0")/.."
. scripts/servers.sh
dotnet build -v q example/example.csproj -o example/bin/run
mono example/bin/run/example.exe "${1:-D}"
