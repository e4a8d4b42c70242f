#!/usr/bin/env bash
# Starts the game: the game server stand-in on 127.0.0.1 (port $GAME_PORT, default 8200) and the player,
# which reads commands from stdin (screen, click <path>, type <path> <text>, wait <seconds>, quit).
set -euo pipefail
cd "$(dirname "$0")"
port="${GAME_PORT:-8200}"
dotnet build stubs/GameServer/GameServer.csproj --nologo -v q >/dev/null
dotnet build stubs/Player/Player.csproj --nologo -v q >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" cdn >/dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
# the player downloads level files at once: start it when the server answers
for i in $(seq 100); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
export GAME_SERVER_URL="http://127.0.0.1:$port/"
dotnet stubs/Player/bin/Debug/net10.0/Player.dll
