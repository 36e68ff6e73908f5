#!/usr/bin/env bash
# Builds the plug-in and opens it in the host stand-in (inside Xvfb when there is no display).
# Type MIDI as hex bytes ("90 3C 40"), or "save FILE" / "load FILE"; what the plug-in sends
# to the host is printed one event a line. Arguments go to the host, e.g. --tempo 100.
set -eu
cd "$(dirname "$0")"
dotnet build stubs/VstHost/VstHost.csproj -nologo -v q >&2
dotnet build src/MidiProcessor.csproj -nologo -v q >&2
wrap=()
if [ -z "${DISPLAY:-}" ]; then wrap=(xvfb-run -a -s "-screen 0 1280x1024x24"); fi
"${wrap[@]}" mono stubs/VstHost/bin/Debug/net48/VstHost.exe "$@" src/bin/Debug/net48/MidiProcessor.dll
