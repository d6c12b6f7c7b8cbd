#!/usr/bin/env bash
# Starts the tray program with the Connect stand-in (stubs/ConnectServer) on this machine.
# Usage: ./start.sh USERNAME PASSWORD   (the stand-in signs in that user; uploads land in connect-store/)
set -e
[ $# -eq 2 ] || { echo "usage: $0 USERNAME PASSWORD" >&2; exit 2; }
cd "$(dirname "$0")"
dotnet build -v q -nologo
# Mono opens HKCU\...\CurrentVersion\Run only when its registry folder exists.
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
# The port is the one of the ConnectDomain setting in src/App.config.
mono stubs/ConnectServer/bin/Debug/net48/ConnectServer.exe 8765 "$1" "$2" connect-store &
server=$!
trap 'kill $server' EXIT
mono src/bin/Debug/net48/ConnectClientServiceController.exe
