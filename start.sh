#!/usr/bin/env bash
# Builds the shop and serves it on http://127.0.0.1:8080/ until stopped (Ctrl+C).
set -e
cd "$(dirname "$0")"
. ./deps.sh
dotnet build src/MvcApplication4.csproj
[ -f src/App_Data/Database1.sqlite ] || sqlite3 src/App_Data/Database1.sqlite < src/App_Data/Database1.sql
mkdir -p .run
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
nginx -p "$PWD/.run/" -c "$PWD/nginx.conf" &
web=$!
trap 'kill $fastcgi $web 2>/dev/null' EXIT
trap 'exit' INT TERM
echo "Serving http://127.0.0.1:8080/"
wait
