#!/bin/bash
# Builds and starts the program: nginx serving http://127.0.0.1:${PORT:-8080}/ in front of
# fastcgi-mono-server4, until stopped. CAM_DB names the SQLite file (made from the schema when missing).
set -e
cd "$(dirname "$0")"
port=${PORT:-8080}
root=$PWD/src
export CAM_DB=${CAM_DB:-$root/App_Data/cam.db}
dotnet build src/CAM.csproj -nologo -v q
[ -f "$CAM_DB" ] || sqlite3 "$CAM_DB" < src/App_Data/schema.sql
run=$(mktemp -d)
chmod 755 "$run"
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
sed -e "s#@PORT@#$port#g; s#@FCGI@#$((port + 1))#g; s#@ROOT@#$root#g; s#@RUN@#$run#g" host/nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$run/nginx.conf" &
echo "Serving http://127.0.0.1:$port/"
wait
