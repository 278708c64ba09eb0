#!/bin/bash
# Builds the solution and runs every test under Mono and Xvfb, in a fresh working folder and HOME
# (so the tests' trial dates, settings and account file never touch the user's own).
set -e
cd "$(dirname "$0")"
dotnet build AzureExplorer.sln -nologo -v q
RUN=$(mktemp -d)
cd "$RUN"
HOME="$RUN" timeout 1200 xvfb-run -a -s "-screen 0 1400x900x24" mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    "$OLDPWD/tests/AzureExplorer.Tests/bin/Debug/net48/AzureExplorer.Tests.dll" -noshadow "$@"
