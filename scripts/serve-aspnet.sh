#!/usr/bin/env bash
# Serves the ASP.NET web root $1 on 127.0.0.1:$2 until stopped: Mono's FastCGI server (on port $2+1)
# behind nginx, both Debian packages. (Debian's xsp4 does not start on its Mono 6.8: it still names
# TLS types that Mono.Security no longer has.)
set -e
root=$(cd "$1" && pwd)
port=$2
run=/tmp/aspnet-$port
mkdir -p "$run/logs"
cat > "$run/nginx.conf" <<EOF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/logs/error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_max_body_size 200m;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    root $root;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((port + 1));
    }
  }
}
EOF
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$((port + 1)) &
fcgi=$!
nginx -p "$run" -c "$run/nginx.conf" -g 'daemon off;' &
web=$!
trap 'kill $web $fcgi 2>/dev/null' EXIT INT TERM
wait -n $fcgi $web
