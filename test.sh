#!/usr/bin/env bash
# Builds Norletro and its tests, then runs the tests under Mono (and Xvfb for the windows).
# Installs the Debian packages it needs when they are missing.
set -u
cd "$(dirname "$0")"
. ./scripts/env.sh

dotnet build tests/norletro.Tests.csproj -nologo -v q -c Release || exit 1
dotnet build stubs/PlcStandIn/PlcStandIn.csproj -nologo -v q -c Release || exit 1

# The runner runs from the tests' folder, so that is the program's base directory (Settings\ beside it).
out=tests/bin/Release/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* $out/
log=$(mktemp)
run() {
    # A run that hangs (a crashed runtime whose crash report never ends, say) ends after ten
    # minutes; the tests take about four.
    timeout -k 10 600 mono $out/xunit.console.exe $out/norletro.Tests.dll -noappdomain -parallel none "$@" 2>&1 | tee "$log"
    rc=${PIPESTATUS[0]}
}
run "$@"
# Mono's native code (libgdiplus, libX11) was seen to crash as the tests' windows come and go on
# several threads in one process. Such a run gives no test's result: it runs again, twice at most.
for again in 1 2; do
    grep -q "Native Crash Reporting" "$log" || break
    echo "Mono crashed in native code; the tests run once more."
    run "$@"
done
total=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
failed=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
errors=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
rm -f "$log"
failed=$(( ${failed:-0} + ${errors:-0} ))
echo "$(( ${total:-0} - failed )) passed, $failed failed"
[ "$rc" -eq 0 ] && [ -n "${total:-}" ]
