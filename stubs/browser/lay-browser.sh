#!/bin/sh
# Stand-in for the web browser. Debian's Mono does not hand an address to xdg-open; it runs an
# executable found at the address taken as a path relative to the working folder
# (https://host/page runs ./https:/host/page). For each line of LINKS (default: the stand-in link
# list) this lays such an executable in FOLDER (default: the current folder), which appends the
# address it stands for to FOLDER/browser.log.
# Usage: sh stubs/browser/lay-browser.sh [LINKS [FOLDER]]
set -eu
links=${1:-$(dirname "$0")/../links/links.txt}
folder=$(cd "${2:-.}" && pwd)
grep -v '^$' "$links" | while read -r address; do
  exe="$folder/$(printf '%s' "$address" | sed 's#//#/#')"
  mkdir -p "$(dirname "$exe")"
  printf '#!/bin/sh\necho "%s" >> "%s/browser.log"\n' "$address" "$folder" > "$exe"
  chmod +x "$exe"
done
