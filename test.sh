#!/usr/bin/env bash
# Builds IScanner.sln and runs the xunit tests under Mono (with a screen from xvfb-run).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build IScanner.sln -c Debug -nologo -v q
# the stand-in servers (SQL Server over TDS and the Cloud Scan web service, stubs/SqlServer), on a new data file
data=$(mktemp -d)
python3 stubs/SqlServer/server.py --db "$data/iscanner.db" > "$data/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true; rm -rf "$data"' EXIT
for i in $(seq 1 50); do grep -q "stand-in on" "$data/server.log" && break; sleep 0.2; done
grep -q "stand-in on" "$data/server.log" || { cat "$data/server.log"; exit 1; }
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
log=$(mktemp)
status=0
# as the program runs (README): MONO_IOMAP=all; the upload queue in a Temp of their own
mkdir "$data/tmp"
TMPDIR="$data/tmp" MONO_IOMAP=all xvfb-run -a mono "$runner" tests/IScanner.Tests/bin/Debug/IScanner.Tests.dll -parallel none 2>&1 | tee "$log" || status=$?
summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' "$log" | tail -1 || true)
if [ -n "$summary" ]; then
  total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
else
  status=1
fi
rm -f "$log"
exit $status
