#!/usr/bin/env bash
# Installs what building and running need (Debian's mono, libgdiplus, xvfb, openbox and Liberation
# fonts), then builds the installer, the stand-ins and the tests.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete libgdiplus xvfb xauth openbox fonts-liberation"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $packages
fi
dotnet build tests/DaldaDor.Tests
