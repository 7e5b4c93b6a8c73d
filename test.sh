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
    # A run that hangs ends after seven minutes (the tests take about four): Mono first prints its
    # threads' stacks (SIGQUIT), then it is killed.
    timeout -s QUIT -k 10 420 mono $out/xunit.console.exe $out/norletro.Tests.dll -noappdomain -parallel none "$@" 2>&1 | tee "$log"
    rc=${PIPESTATUS[0]}
}
run "$@"
# Mono's native code (libgdiplus, libX11) was seen to crash or hang as the tests' windows come and
# go on several threads in one process. Such a run gives no test's result: it runs again, twice at most.
for again in 1 2; do
    grep -q "Native Crash Reporting" "$log" || [ "$rc" -eq 124 ] || [ "$rc" -eq 137 ] || break
    echo "Mono crashed or hung; the tests run once more."
    run "$@"
done
total=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
failed=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
errors=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
rm -f "$log"
failed=$(( ${failed:-0} + ${errors:-0} ))
echo "$(( ${total:-0} - failed )) passed, $failed failed"
[ "$rc" -eq 0 ] && [ -n "${total:-}" ]
