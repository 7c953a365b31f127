#!/usr/bin/env bash
# Start: brings up the stand-in for the remote repositories, the news feed and the release feed
# (stubs/RepositoryServer) on 127.0.0.1, then runs the program against it. The server stops when
# the program exits. REPOSITORY_PORT picks the port (5180 by default).
set -euo pipefail
cd "$(dirname "$0")"
port="${REPOSITORY_PORT:-5180}"
export REPOSITORY_BASE_URL="http://127.0.0.1:$port/"

dotnet build stubs/RepositoryServer/RepositoryServer.csproj -c Debug -nologo -v quiet
dotnet stubs/RepositoryServer/bin/Debug/net10.0/RepositoryServer.dll "$port" &
server=$!
trap 'kill "$server" 2>/dev/null || true' EXIT

for _ in $(seq 100); do
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
  kill -0 "$server" 2>/dev/null || { echo "the repository server did not start" >&2; exit 1; }
  sleep 0.1
done

dotnet run --project src/Polymerium.csproj -- "$@"
