#!/usr/bin/env bash
# SIPKD. ./sipkd.sh start: installs what is missing, (re)creates the databases, builds and serves
# http://localhost:8080/Sipkd.aspx until stopped. ./sipkd.sh test: the same in the background, then the tests.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
RUN=${TMPDIR:-/tmp}/sipkd
export PGPASSWORD=$(sed -n 's/.*Password=\([^"]*\)".*/\1/p' src/dao.config)

install() {
  local missing=""
  for package in mono-complete mono-fastcgi-server4 nginx-light postgresql; do
    dpkg -s $package >/dev/null 2>&1 || missing="$missing $package"
  done
  if [ -n "$missing" ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
  fi
}

databases() {
  pg_isready -q || service postgresql start  # a server that is already up is used as it is
  runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 <<SQL
select 'create role talteno login' where not exists (select from pg_roles where rolname = 'talteno') \gexec
alter role talteno password '$PGPASSWORD';
SQL
  for year in 2025 2026; do
    runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 \
      -c "drop database if exists \"V@LID49V6_$year\" with (force)" -c "create database \"V@LID49V6_$year\" owner talteno"
    psql -q -v ON_ERROR_STOP=1 -h localhost -U talteno -d "V@LID49V6_$year" -f src/App_Data/sipkd.sql
  done
}

serve() {
  stop
  mkdir -p "$RUN"
  cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $ROOT/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
  fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
  echo $! > "$RUN/fastcgi.pid"
  nginx -c "$RUN/nginx.conf"
  for i in $(seq 120); do
    curl -sf -o /dev/null http://localhost:8080/Sipkd.aspx && return
    sleep 1
  done
  echo "the site did not start, see $RUN/fastcgi.log" >&2
  return 1
}

stop() {
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
  [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
  rm -f "$RUN/fastcgi.pid"
}

case "${1:-}" in
  start|test)
    install
    databases
    dotnet build src/Talteno.Valid49.csproj
    trap stop EXIT
    serve
    if [ "$1" = start ]; then
      echo "SIPKD: http://localhost:8080/Sipkd.aspx (Ctrl+C stops)"
      wait
    else
      dotnet test tests
    fi
    ;;
  *) echo "usage: $0 start|test" >&2; exit 2 ;;
esac
