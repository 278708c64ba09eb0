#!/bin/bash
# Starts the local storage server (Azurite) on 127.0.0.1 unless it already answers, then the program
# under Mono. The program keeps its account file, search index and error log in its working folder,
# ~/.azureexplorer.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
up() { (echo > /dev/tcp/127.0.0.1/10000) 2>/dev/null && (echo > /dev/tcp/127.0.0.1/10001) 2>/dev/null && (echo > /dev/tcp/127.0.0.1/10002) 2>/dev/null; }
if ! up; then
    [ -d node_modules/azurite ] || npm ci --no-audit --no-fund
    mkdir -p ~/.azurite
    nohup node_modules/.bin/azurite --silent --disableTelemetry --skipApiVersionCheck --loose --location ~/.azurite \
        --blobHost 127.0.0.1 --queueHost 127.0.0.1 --tableHost 127.0.0.1 > ~/.azurite/azurite.log 2>&1 &
    for i in $(seq 1 60); do up && break; sleep 1; done
fi
[ -f AzureExplorer/bin/Debug/net48/AzureExplorer.exe ] || dotnet build AzureExplorer.sln -nologo -v q
mkdir -p ~/.azureexplorer
cd ~/.azureexplorer
exec mono "$ROOT/AzureExplorer/bin/Debug/net48/AzureExplorer.exe"
