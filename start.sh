#!/usr/bin/env bash
# Starts the services stand-in and the add-in in the Word stand-in, with a plain-text document.
# Usage: ./start.sh [document.txt]
set -euo pipefail
args=()
[ $# -gt 0 ] && args=("$(realpath "$1")")
cd "$(dirname "$0")"
[ -f stubs/WordHost/bin/Debug/net48/WordHost.exe ] || dotnet build AlreMex.slnx -v q
port=${SERVICES_PORT:-8642}
mono stubs/Services/bin/Debug/net48/Services.exe "$port" AlreMex/resultui &
trap 'kill $!' EXIT
sleep 1
http_proxy=http://127.0.0.1:$port mono stubs/WordHost/bin/Debug/net48/WordHost.exe "${args[@]}"
