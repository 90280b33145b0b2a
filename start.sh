#!/usr/bin/env bash
# Starts the game's server stand-in on loopback, waits until it listens, then runs the player on this terminal.
set -euo pipefail
cd "$(dirname "$0")"
PORT="${GAME_SERVER_PORT:-5123}"
dotnet build example/Example.csproj -v q -nologo >/dev/null
dotnet build stubs/GameServer/GameServer.csproj -v q -nologo >/dev/null
LOG="$(mktemp)"
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$PORT" >"$LOG" 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
until grep -q listening "$LOG"; do kill -0 $SERVER || { cat "$LOG"; exit 1; }; sleep 0.2; done
GAME_SERVER_URL="http://127.0.0.1:$PORT" dotnet example/bin/Debug/net10.0/Example.dll
