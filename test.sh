#!/usr/bin/env bash
# Builds the plug-in, the stand-ins and the tests, then runs the tests under Mono
# (inside Xvfb when there is no display). Extra arguments go to the xunit runner,
# e.g. ./test.sh -class MidiProcessor.Tests.PluginTests
set -eu
cd "$(dirname "$0")"
dotnet build tests/MidiProcessor.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
wrap=()
if [ -z "${DISPLAY:-}" ]; then wrap=(xvfb-run -a -s "-screen 0 1280x1024x24"); fi
"${wrap[@]}" mono "$runner" tests/bin/Debug/net48/MidiProcessor.Tests.dll -noshadow -noappdomain "$@"
