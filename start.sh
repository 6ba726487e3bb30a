#!/usr/bin/env bash
# Builds (see build.sh) and starts the installer in the current folder, which its folder box shows,
# with its link list served from stubs/links on 127.0.0.1:8770 and the browser stand-in laid in
# the current folder (opened addresses go to ./browser.log).
# With no DISPLAY set it runs on a new Xvfb display :99, with openbox as the window manager.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
bin="$root/src/DaldaDor/bin/Debug/net48"
"$root/build.sh" >/dev/null
python3 -m http.server 8770 --bind 127.0.0.1 --directory "$root/stubs/links" >/dev/null 2>&1 &
sh "$root/stubs/browser/lay-browser.sh" "$root/stubs/links/links.txt" .
sed -i 's#key="linkUrl" value="[^"]*"#key="linkUrl" value="http://127.0.0.1:8770/links.txt"#' "$bin/DaldaDor.exe.config"
export FONTCONFIG_FILE="$root/fonts.conf"
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:99
  Xvfb :99 -screen 0 1600x900x24 >/dev/null 2>&1 &
  sleep 1
  openbox >/dev/null 2>&1 &
fi
exec mono "$bin/DaldaDor.exe"
