#!/usr/bin/env bash
# Runs the host example against the Services stand-in: starts Services on a free port, points the app's HTTP(S) at it,
# runs the host (stdin passes through, e.g. `echo "menu action_share" | examples/AndroidHost/run.sh`), stops Services on exit
# and prints its log to stderr.
set -e
cd "$(dirname "$0")/../.."
dotnet build stubs/Services -nologo -v q >&2
dotnet build examples/AndroidHost -nologo -v q >&2
work=$(mktemp -d)
dotnet stubs/Services/bin/Debug/net10.0/Services.dll --port 0 --ca "$work/ca.pem" >"$work/services.log" 2>&1 &
services=$!
trap 'kill $services 2>/dev/null; wait $services 2>/dev/null || true; sed "s/^/services: /" "$work/services.log" >&2; rm -rf "$work"' EXIT
for i in $(seq 100); do
	port=$(sed -n 's/^listening on http:\/\/127\.0\.0\.1:\([0-9]*\).*/\1/p' "$work/services.log")
	[ -n "$port" ] && break
	kill -0 $services 2>/dev/null || { cat "$work/services.log" >&2; exit 1; }
	sleep 0.1
done
[ -n "$port" ] || { echo "Services did not start" >&2; exit 1; }
export HTTP_PROXY=http://127.0.0.1:$port HTTPS_PROXY=http://127.0.0.1:$port SSL_CERT_FILE=$work/ca.pem
dotnet run --no-build --project examples/AndroidHost
