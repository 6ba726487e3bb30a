#!/usr/bin/env bash
# Builds (see build.sh) and runs the tests under Xvfb, with openbox as the window manager.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
FONTCONFIG_FILE="$PWD/fonts.conf" xvfb-run -a -s "-screen 0 1600x900x24" sh -c 'openbox 2>/dev/null & sleep 1; mono "$@"' sh \
  "$runner" tests/DaldaDor.Tests/bin/Debug/net48/DaldaDor.Tests.dll -noshadow -parallel none | tee "$log"
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/echo "xunit: $((\1-\2-\3-\4)) passed, $((\2+\3)) failed, \4 skipped"/p' "$log" | sh
