#!/usr/bin/env bash
# LotusToCloud under Mono with its stand-ins (see README.md).
#   ./run.sh test    installs what the machine lacks, builds everything and runs the tests
#   ./run.sh start   installs what the machine lacks, builds the program and starts it
set -euo pipefail
cd "$(dirname "$0")"
repo="$PWD"
sudo=""
[ "$(id -u)" -eq 0 ] || sudo="sudo"

install_missing() {
    local missing=()
    for package in mono-devel libgdiplus ca-certificates-mono xvfb xauth openssl python3; do
        dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
    done
    if [ "${#missing[@]}" -gt 0 ]; then
        $sudo apt-get update -qq
        $sudo env DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}"
    fi
}

export MONO_IOMAP=all
install_missing
case "${1:-}" in
    test)
        export GOOGLEAPPS_STORE="$repo/stubs/store/TestStore"
        dotnet build LotusToCloud.sln -nologo
        $sudo env GOOGLEAPPS_STORE="$GOOGLEAPPS_STORE" bash stubs/web/setup.sh "$repo/src/App.config"
        xvfb-run -a -s "-screen 0 1280x1024x24" mono tests/LotusToCloud.Tests/bin/Debug/net48/xunit.console.exe tests/LotusToCloud.Tests/bin/Debug/net48/LotusToCloud.Tests.dll
        ;;
    start)
        export GOOGLEAPPS_STORE="${GOOGLEAPPS_STORE:-$repo/stubs/store/GoogleAppsStore}"
        mkdir -p "$GOOGLEAPPS_STORE"
        dotnet build src/LotusToCloud.csproj -nologo
        $sudo env GOOGLEAPPS_STORE="$GOOGLEAPPS_STORE" bash stubs/web/setup.sh "$repo/src/App.config"
        cd src/bin/Debug/net48
        if [ -n "${DISPLAY:-}" ]; then
            exec mono LotusToCloud.exe
        fi
        exec xvfb-run -a -s "-screen 0 1280x1024x24" mono LotusToCloud.exe
        ;;
    *)
        echo "usage: ./run.sh test | start" >&2
        exit 2
        ;;
esac
