#!/usr/bin/env bash
# Builds the whole solution; "./build.sh test" also runs every test: the .NET 10 tests with
# dotnet test, and the IDE plug-in's net48 tests with xunit's console runner under Mono and Xvfb
# (in the runner's own app domain: Mono could hang unloading a test domain while timers ran).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Compilers.sln -c Release -nologo -v minimal
if [ "${1:-}" = "test" ]; then
    log=$(mktemp)
    status=0
    dotnet test Compilers.sln -c Release --no-build -nologo -v minimal 2>&1 | tee "$log" || status=1
    runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
    if ! timeout -k 10 900 xvfb-run -a mono "$runner" tests/Compilers.Net48.Tests/bin/Compilers.Net48.Tests/Release/net48/Compilers.Net48.Tests.dll -noshadow -appdomains denied 2>&1 | tee -a "$log"; then
        # Mono can abort its timer thread while the process shuts down after the summary; the
        # runner's summary then decides.
        grep -qE 'Compilers\.Net48\.Tests +Total: [0-9]+, Errors: 0, Failed: 0,' "$log" || status=1
    fi
    # dotnet test: "Failed: F, Passed: P, ..."; xunit console: "Total: T, Errors: E, Failed: F, ...".
    read -r p1 f1 < <(grep -oE 'Failed: +[0-9]+, Passed: +[0-9]+' "$log" | awk -F'[:,] +' '{p+=$4; f+=$2} END {print p+0, f+0}')
    read -r p2 f2 < <(grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' "$log" | awk -F'[:,] +' '{t+=$2; f+=$4+$6} END {print t-f, f+0}')
    echo "tests: $((p1 + p2)) passed, $((f1 + f2)) failed"
    rm -f "$log"
    exit $status
fi
