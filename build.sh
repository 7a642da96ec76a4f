#!/usr/bin/env bash
# Builds the whole solution; "./build.sh test" also runs every test.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Compilers.sln -c Release -nologo -v minimal
if [ "${1:-}" = "test" ]; then
    dotnet test Compilers.sln -c Release --no-build -nologo -v minimal
fi
