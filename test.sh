#!/usr/bin/env bash
# Builds everything and runs all tests under Mono; the last line is "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")"
dotnet build Brarovo.sln -nologo -v q -clp:ErrorsOnly
runner="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)"
log=$(mktemp)
set +e
xvfb=""; [ -n "${DISPLAY:-}" ] || xvfb="xvfb-run -a"
$xvfb mono "$runner" tests/Brarovo.Tests/bin/Debug/net48/Brarovo.Tests.dll -noshadow -parallel none | tee "$log"
code=${PIPESTATUS[0]}
set -e
summary=$(grep -E 'Total: [0-9]+' "$log" | tail -1)
rm -f "$log"
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $code
