#!/usr/bin/env bash
# Starts the server stand-in: MariaDB with schema.sql loaded, the example screens built into
# GITWebService/FormAssembly, and the ASP.NET host on port ${PORT:-80} in the background
# (its process id in server.pid, its output in server.log).
set -e
here=$(cd "$(dirname "$0")" && pwd)
if ! mysqladmin ping --silent 2>/dev/null; then
  (service mariadb start || service mysql start) >/dev/null
  for i in $(seq 30); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
mysql < "$here/schema.sql"
dotnet build "$here/Rallelix.StubServer.csproj" -nologo -v q
dotnet build "$here/example/Rallelix.Sample.SampleForm.csproj" -nologo -v q
dotnet build "$here/example/Rallelix.Sample.SamplePopup.csproj" -nologo -v q
if [ -f "$here/server.pid" ] && kill -0 "$(cat "$here/server.pid")" 2>/dev/null; then kill "$(cat "$here/server.pid")"; sleep 1; fi
nohup mono "$here/GITWebService/bin/Rallelix.StubServer.exe" "${PORT:-80}" > "$here/server.log" 2>&1 &
echo $! > "$here/server.pid"
for i in $(seq 60); do
  curl -sf "http://localhost:${PORT:-80}/GITWebService/BaseService.asmx?WSDL" >/dev/null && exit 0
  sleep 1
done
echo "server stand-in did not answer; see $here/server.log" >&2
exit 1
