#!/usr/bin/env bash
# Starts the app on the host stand-in against the server stand-in: builds, starts the server on
# 127.0.0.1:$PORT (default 5080) in the background, waits until it answers, runs the host with ODATA_URL
# pointing at it (standard input passes through), and stops the server when the host exits.
set -e
cd "$(dirname "$0")"
PORT="${PORT:-5080}"
dotnet build stubs/Host >/dev/null
dotnet build stubs/Server >/dev/null
# the server prints the SMS and e-mail codes it sends; they go to standard error, beside the screen
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$PORT" >&2 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null; wait $SERVER 2>/dev/null || true' EXIT
for i in $(seq 60); do
  curl -s -o /dev/null "http://127.0.0.1:$PORT/" && break
  kill -0 $SERVER 2>/dev/null || { echo "the server stand-in did not start, port $PORT taken?" >&2; exit 1; }
  sleep 0.5
done
ODATA_URL="http://127.0.0.1:$PORT/CustomerOfficeService/" dotnet run --no-build --project stubs/Host
