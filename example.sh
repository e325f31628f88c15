#!/usr/bin/env bash
# Runs the engine example against the services stand-in.
# Usage: ./example.sh TEXT [DOCUMENT]
set -euo pipefail
args=("$1")
[ $# -gt 1 ] && args+=("$(realpath "$2")")
cd "$(dirname "$0")"
[ -f DalsaTro/example/bin/Debug/net48/Example.exe ] && [ -f stubs/Services/bin/Debug/net48/Services.exe ] || dotnet build AlreMex.slnx -v q
port=${SERVICES_PORT:-8642}
mono stubs/Services/bin/Debug/net48/Services.exe "$port" AlreMex/resultui >/dev/null &
trap 'kill $!' EXIT
sleep 1
http_proxy=http://127.0.0.1:$port mono DalsaTro/example/bin/Debug/net48/Example.exe "${args[@]}"
