#!/bin/bash
# ./run.sh build | start | test. start serves the three parts on 127.0.0.1:$PORT (8080 unless set) through
# nginx and fastcgi-mono-server4 (which stand in for IIS) until stopped; test builds, serves, runs the tests
# against the served parts and stops.
set -e
cd "$(dirname "$0")"
root=$PWD port=${PORT:-8080}
export AX_DATA=${AX_DATA:-$root/stubs/ax-data.txt} BACKEND_URL=http://127.0.0.1:$port

serve() {
  tmp=$(mktemp -d)
  trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$tmp"' EXIT; trap 'exit 130' INT TERM
  cat > "$tmp/nginx.conf" <<CONF
daemon off; pid $tmp/nginx.pid; error_log $tmp/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $tmp/b; proxy_temp_path $tmp/p; fastcgi_temp_path $tmp/f; uwsgi_temp_path $tmp/u; scgi_temp_path $tmp/s;
  server {
    listen 127.0.0.1:$port; root $root;
    location / {
      fastcgi_pass 127.0.0.1:$((port + 1)); include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
  fastcgi-mono-server4 /socket=tcp:127.0.0.1:$((port + 1)) \
    /applications=/BelleLin:$root/BelleLin,/RASP1:$root/RASP1,/RAXWebServiceforSL1:$root/RAXWebServiceforSL1 &
  nginx -c "$tmp/nginx.conf" &
  echo "Serving $BACKEND_URL/BelleLin/Service1.svc, $BACKEND_URL/RASP1/Default.aspx, $BACKEND_URL/RAXWebServiceforSL1/Service1.asmx"
}

case $1 in
  build) dotnet build Backend.slnx ;;
  start) serve; wait -n ;;
  test)
    export AX_DATA=$root/stubs/ax-data.txt
    dotnet build Backend.slnx
    serve
    for i in $(seq 60); do curl -sf -o /dev/null "$BACKEND_URL/RAXWebServiceforSL1/Service1.asmx" && break; sleep 1; done
    dotnet test Backend.slnx --no-build ;;
  *) echo "usage: $0 build | start | test"; exit 2 ;;
esac
