#!/usr/bin/env bash
# Builds the sample site and serves it on 127.0.0.1:$PORT (default 8080): Mono's FastCGI server
# runs the pages, nginx stands in front. "serve.sh stop" stops both.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
site="$here/src"
run="$here/run"
port="${PORT:-8080}"

stop() {
    [ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
    [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true
    rm -f "$run/nginx.pid" "$run/fastcgi.pid" "$run/fastcgi.socket"
}

if [ "${1:-start}" = stop ]; then stop; exit 0; fi
stop
dotnet build "$here/FeaturesSample.csproj" -nologo -v q
mkdir -p "$run"
# The control runs as its trial edition: the registry stand-in holds the trial entry, and the
# install-date file is written in the server's working folder, run/.
(cd "$run" && MONO_REGISTRY_PATH="$here/../stubs/registry" exec fastcgi-mono-server4 \
    --applications=/:"$site" --socket=unix:"$run/fastcgi.socket" \
    > "$run/fastcgi.log" 2>&1 < /dev/null & echo $! > "$run/fastcgi.pid")
sed -e "s|@PORT@|$port|g" -e "s|@SITE@|$site|g" -e "s|@RUN@|$run|g" "$here/nginx.conf" > "$run/nginx.conf"
for i in $(seq 50); do [ -S "$run/fastcgi.socket" ] && break; sleep 0.2; done
nginx -c "$run/nginx.conf" -p "$run" -e "$run/nginx-error.log"
echo "Serving http://127.0.0.1:$port/ (1RecordTable.aspx, HyperLink.aspx, SelectMode.aspx, Sort.aspx)"
