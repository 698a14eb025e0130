#!/usr/bin/env bash
# Starts the back end on this machine: installs what is missing, starts MariaDB with the schema,
# builds, starts the Qualibet stand-in and runs the web service until stopped (Ctrl+C).
# The stand-in's keys and companies come from QUALIBET_ACCESS_KEY, QUALIBET_SECRET_KEY and
# QUALIBET_FIRMEN (member numbers, separated by blanks).
set -euo pipefail
cd "$(dirname "$0")"
fehlt=()
command -v mono >/dev/null || fehlt+=(mono-devel)
ls /usr/lib/libgdiplus.so* >/dev/null 2>&1 || fehlt+=(libgdiplus)
command -v python3 >/dev/null || fehlt+=(python3)
if [ ${#fehlt[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${fehlt[@]}" >/dev/null
fi
bash db/starte-datenbank.sh
dotnet build src/Backend.csproj -nologo -v quiet
firmen=()
for firma in ${QUALIBET_FIRMEN:-4711}; do firmen+=(--firma "$firma"); done
python3 stubs/Qualibet/qualibet.py --port 8734 --access-key "${QUALIBET_ACCESS_KEY:-zugang}" \
  --secret-key "${QUALIBET_SECRET_KEY:-geheim}" "${firmen[@]}" 2>.daten/qualibet.log &
trap 'kill $!' EXIT
echo "Qualibet stand-in: http://127.0.0.1:8734/"
MONO_IOMAP=all mono src/bin/Debug/net48/Backend.exe
