#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:$PORT/ (default 8080): nginx in front of
# fastcgi-mono-server4 (on $FASTCGI_PORT, default PORT+1000). Ctrl+C or a TERM ends both.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-$((PORT + 1000))}
ROOT=$PWD/multitier2
dotnet build "$ROOT/multitier2.csproj" -nologo -v q -clp:ErrorsOnly >&2
[ -f "$ROOT/App_Data/TreeLayer.sqlite" ] || sqlite3 "$ROOT/App_Data/TreeLayer.sqlite" < "$ROOT/App_Data/schema.sql"
mkdir -p "$ROOT/Images/personel" "$ROOT/Images/order"
RUN=$(mktemp -d)
sed "s|@PORT@|$PORT|; s|@FASTCGI_PORT@|$FASTCGI_PORT|; s|@ROOT@|$ROOT|" nginx.conf > "$RUN/nginx.conf"
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:$FASTCGI_PORT > "$RUN/fastcgi.log" 2>&1 &
FASTCGI_PID=$!
nginx -p "$RUN" -c "$RUN/nginx.conf" -g 'daemon off;' &
NGINX_PID=$!
trap 'kill $FASTCGI_PID $NGINX_PID 2>/dev/null; wait; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
echo "http://127.0.0.1:$PORT/"
wait
