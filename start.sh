#!/bin/sh
# Builds the site, creates its database from web/App_Data/schema.sql if it is missing, and serves it
# with fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default 8080).
#   ./start.sh          build and start        ./start.sh stop     stop it again
# SITE_ROOT (default web) serves another copy of the site root; NO_BUILD=1 skips the build.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
ROOT=$(realpath "${SITE_ROOT:-web}")
RUN=$(realpath -m ".run/$PORT")
stop() {
  [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
  [ -f "$RUN/mono.pid" ] && kill "$(cat "$RUN/mono.pid")" 2>/dev/null || true
  rm -f "$RUN/nginx.pid" "$RUN/mono.pid" "$RUN/fcgi.sock"
}
stop
[ "$1" = stop ] && exit 0
[ -n "$NO_BUILD" ] || dotnet build dorralor.csproj -nologo -v q
[ -f "$ROOT/App_Data/dorralor.db" ] || sqlite3 "$ROOT/App_Data/dorralor.db" < "$ROOT/App_Data/schema.sql"
mkdir -p "$RUN/tmp"
cat > "$RUN/nginx.conf" <<CONF
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_body_temp_path $RUN/tmp;
  client_max_body_size 50m;
  fastcgi_buffer_size 128k;
  fastcgi_buffers 16 128k;
  server {
    listen 127.0.0.1:$PORT;
    root $ROOT;
    index Default.aspx HelpCenter.aspx;
    location ~* ^/(bin|App_Data)/ { deny all; }
    location ~* \.(aspx|ashx|asmx|axd)\$ {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass unix:$RUN/fcgi.sock;
    }
  }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$ROOT"/ /socket=unix:"$RUN/fcgi.sock" > "$RUN/mono.log" 2>&1 &
echo $! > "$RUN/mono.pid"
i=0; while [ ! -S "$RUN/fcgi.sock" ] && [ $i -lt 100 ]; do sleep 0.2; i=$((i+1)); done
chmod 777 "$RUN/fcgi.sock"
nginx -c "$RUN/nginx.conf" -p "$RUN" 2>/dev/null
echo "http://127.0.0.1:$PORT/"
