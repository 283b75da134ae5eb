#!/bin/bash
# Builds the program and its tests, starts the program on port 8089 over a new test database, and
# runs every test against it.
set -e
cd "$(dirname "$0")"
dotnet build tests/CAM.Tests.csproj -nologo -v q
run=$(mktemp -d)
export CAM_DB=$run/test.db CAM_URL=http://127.0.0.1:8089/
PORT=8089 ./start.sh > "$run/server.log" 2>&1 &
trap 'kill $!; wait; rm -rf "$run"' EXIT
for i in $(seq 120); do curl -sf -o /dev/null "${CAM_URL}ReportCard_III_To_V.aspx" && break; sleep 1; done
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/CAM.Tests.dll -appdomains required
