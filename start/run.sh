#!/usr/bin/env bash
# Starts the game with the stand-in server for its own servers (stubs/Server) beside it: builds both, starts the
# server on 127.0.0.1:$GAME_SERVER_PORT (default 8766) in the background, runs the start with this script's
# standard input, the game reaching the server through http_proxy, and stops the server at the end. The
# server's own lines go to standard error; its uploads are kept in $GAME_SERVER_STORE (default
# $TMPDIR/digger-server).
set -euo pipefail
cd "$(dirname "$0")/.."
export GAME_SERVER_PORT="${GAME_SERVER_PORT:-8766}"
build() {
	local out
	out="$(dotnet build "$1" -nologo -v q 2>&1)" || { echo "$out" >&2; return 1; }
}
build stubs/Server/Server.csproj
build start/Start.csproj
dotnet stubs/Server/bin/Debug/net10.0/Server.dll >&2 &
server=$!
trap 'kill "$server" 2>/dev/null || true' EXIT
for i in $(seq 100); do
	if (exec 3<>"/dev/tcp/127.0.0.1/$GAME_SERVER_PORT") 2>/dev/null; then break; fi
	sleep 0.1
done
http_proxy="http://127.0.0.1:$GAME_SERVER_PORT" dotnet run --project start --no-build -- "$@"
