#!/bin/bash
# Builds the site and serves it on http://127.0.0.1:PORT/ with fastcgi-mono-server4 behind nginx.
# Usage: ./start.sh [PORT] [SITE]   (defaults: 8080 and src)
set -e
cd "$(dirname "$0")"
PORT=${1:-8080}
SITE=$(realpath "${2:-src}")
dotnet build src -nologo -v q
mkdir -p "$SITE/Songs"
[ -f "$SITE/App_Data/Database1.db" ] || sqlite3 "$SITE/App_Data/Database1.db" < "$SITE/App_Data/Database1.sql"
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
user root;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
  access_log off;
  client_max_body_size 100m;
  client_body_temp_path $RUN/body;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$RUN"; exit' EXIT INT TERM
(cd "$SITE" && exec fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1))) &
nginx -c "$RUN/nginx.conf" &
wait
