#!/usr/bin/env bash
# Builds Program for Windows and runs it under Wine: `bash run.sh test` runs the tests, `bash run.sh start`
# starts the game. Wine and Xvfb come from Debian's packages when missing; Xvfb starts when no display is set.
set -eu
cd "$(dirname "$0")"
if ! command -v wine >/dev/null || ! command -v Xvfb >/dev/null; then apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends wine xvfb; fi
if [ -z "${DISPLAY:-}" ]; then Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 & export DISPLAY=:99; sleep 2; fi
export WINEDEBUG=-all
case "${1:-}" in
test) dotnet publish tests -c Release -o out/tests && timeout 900 wine out/tests/Program.Tests.exe -stopOnFail ;;
start) dotnet publish src -c Release -o out/program && wine out/program/Program.exe ;;
*) echo "usage: bash run.sh test|start" >&2; exit 2 ;;
esac
