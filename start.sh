#!/usr/bin/env bash
# Starts the stub server on a copy of the sample data, points BECE_SERVICES_URL at it, and starts
# one program on an Xvfb display: ./start.sh newui | ./start.sh classic   (PORT=5080, DISPLAY_NUMBER=77)
set -euo pipefail
cd "$(dirname "$0")"
PORT="${PORT:-5080}"
dotnet build BulkEditCalendarEvents.slnx -v q -nologo
DATA="$(mktemp -d)/bece-data.json"
cp stubs/StubServer/sample-data.json "$DATA"
dotnet stubs/StubServer/bin/Debug/net10.0/StubServer.dll "$PORT" "$DATA" &
SERVER=$!
Xvfb ":${DISPLAY_NUMBER:-77}" -screen 0 1400x1000x24 &
XVFB=$!
trap 'kill $SERVER $XVFB' EXIT
export DISPLAY=":${DISPLAY_NUMBER:-77}" BECE_SERVICES_URL="http://127.0.0.1:$PORT" MONO_IOMAP=all
until curl -sf "$BECE_SERVICES_URL/" >/dev/null; do sleep 0.2; done
if [ "${1:-newui}" = classic ]; then
    mono "002_BulkEditCalendarEvents/bin/Debug/net48/Bulk Edit Calendar Events.exe"
else
    # Its own executable, which it starts again to restart after "Disconnect Google account".
    "003_BulkEditCalendarEventsWPF/bin/Debug/net10.0/Bulk Edit Calendar Events_WPF"
fi
# On a fresh profile the classic program hands over to the new UI and ends, and the new UI ends when it
# restarts itself: wait for the new UI that goes on.
while pgrep -f "Bulk Edit Calendar Events_WPF" >/dev/null; do sleep 1; done
