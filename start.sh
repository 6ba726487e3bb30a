#!/usr/bin/env bash
# Builds (see build.sh) and starts the installer in the current folder, which its folder box shows.
# With no DISPLAY set it runs on a new Xvfb display :99, with openbox as the window manager.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
"$root/build.sh" >/dev/null
export FONTCONFIG_FILE="$root/fonts.conf"
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:99
  Xvfb :99 -screen 0 1600x900x24 >/dev/null 2>&1 &
  sleep 1
  openbox >/dev/null 2>&1 &
fi
exec mono "$root/src/DaldaDor/bin/Debug/net48/DaldaDor.exe"
