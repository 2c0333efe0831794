#!/usr/bin/env bash
# Builds and starts the stand-ins from stubs/ (SQL Server on a free port of 127.0.0.1 with a fresh
# database file, and the web pages), runs the example against them, then stops them.
set -eu
cd "$(dirname "$0")/.."
for project in stubs/SqlServer stubs/Web example; do
  dotnet build "$project" --nologo -v q >/dev/null
done
tmp=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 0 "$tmp/example.db" >"$tmp/sql" &
sql=$!
dotnet stubs/Web/bin/Debug/net10.0/Web.dll 0 >"$tmp/web" &
web=$!
trap 'kill $sql $web; rm -rf "$tmp"' EXIT
port() { # the port that a stand-in's first line names
  for _ in $(seq 100); do [ -s "$1" ] && break; sleep 0.1; done
  head -n 1 "$1" | sed 's/.*://'
}
sql_port=$(port "$tmp/sql")
web_port=$(port "$tmp/web")
key=$(printf %s YOUR_DECRYPT_KEY | md5sum | head -c 8 | tr a-f A-F | xxd -p)
conn=$(printf %s "Data Source=127.0.0.1,$sql_port;User ID=sa;Password=x;Encrypt=False" \
  | openssl enc -des-cbc -K "$key" -iv "$key" -provider legacy -provider default | xxd -p -u | tr -d '\n')
http_proxy=http://127.0.0.1:$web_port dotnet example/bin/Debug/net10.0/Example.dll "$conn"
