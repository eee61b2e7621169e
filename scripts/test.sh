#!/bin/bash
# The one command: installs what is missing, starts the servers, builds and runs the tests.
set -e
cd "$(dirname "$0")/.."
. scripts/servers.sh
dotnet test tests/tests.csproj
