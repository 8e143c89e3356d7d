#!/usr/bin/env bash
# Builds the program and its tests, then runs every test under Mono and Xvfb.
set -e -o pipefail
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v q
runner="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe)"
cd bin/Release/net48
MONO_IOMAP=all timeout 1200 xvfb-run -a -s "-screen 0 1600x900x24" mono "$runner" GMB编辑工具.Tests.dll -noappdomain -parallel none "$@" | tee console.log
# xunit's summary as the plain closing line: "N passed, N failed, N skipped".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' console.log | tail -1 |
  { read t e f s; echo "$((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; }
