#!/usr/bin/env bash
# Builds every part and the tests, then runs them with the xunit console runner under Mono and Xvfb.
# Ends with the line "N passed, N failed" taken from the runner's totals.
set -o pipefail
cd "$(dirname "$0")/.."
dotnet build tests/tests.csproj -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all
# Mono's file dialogs stop the process when the Desktop folder is missing.
mkdir -p "$HOME/Desktop"
log=$(mktemp)
timeout 1800 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Fennerel.Tests.dll -noshadow -parallel none "$@" | tee "$log"
rc=$?
line=$(grep -E "^=== TEST EXECUTION SUMMARY ===" -A3 "$log" | grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" | tail -1)
total=$(echo "$line" | sed -E 's/Total: ([0-9]+).*/\1/'); failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
