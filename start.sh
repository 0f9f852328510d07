#!/usr/bin/env bash
# Builds the solution, starts the server stand-in in the background and the program under Mono.
# Lines typed into this terminal are the scanner's reads.
set -e
cd "$(dirname "$0")"
dotnet build PistolGrip.slnx -v q -nologo
mono stubs/MobileServer/bin/Debug/net48/MobileServer.exe &
server=$!
trap 'kill $server' EXIT
mono src/bin/Debug/net48/PistolGrip.exe
