#!/usr/bin/env bash
# Sets up the stand-in for www.google.com (google_standin.py beside this file) and starts it.
# Run as root; safe to run again (each step checks first):
#   1. "127.0.0.1 www.google.com" in /etc/hosts;
#   2. a self-signed certificate for www.google.com (subjectAltName DNS:www.google.com), made once
#      into stubs/store/web-standin/ (git-ignored);
#   3. that certificate trusted by Mono (cert-sync of the system CA bundle plus it);
#   4. google_standin.py running in the background (HTTP 80, HTTPS 443), waited for until it answers.
#
# Usage:  GOOGLEAPPS_STORE=/path/to/store stubs/web/setup.sh [PROGRAM_CONFIG]
#         stubs/web/setup.sh --stop
#   GOOGLEAPPS_STORE  the store folder the GData stand-in uses (default: stubs/store/GoogleAppsStore)
#   PROGRAM_CONFIG    the program's .config holding the ServerError setting (default: src/App.config)
#   GOOGLE_STANDIN_HTTP_PORT / GOOGLE_STANDIN_HTTPS_PORT  other ports (default 80 / 443)
# A server already running with other settings is stopped and started again with these.
set -euo pipefail

here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
repo="$(cd "$here/../.." && pwd)"
state="$repo/stubs/store/web-standin"
pidfile="$state/google_standin.pid"
argsfile="$state/google_standin.args"
logfile="$state/google_standin.log"
crt="$state/www.google.com.crt"
key="$state/www.google.com.key"
python="$(command -v python3 || echo /usr/bin/python3)"

running_pid() {
    if [[ -f "$pidfile" ]]; then
        local pid
        pid="$(cat "$pidfile")"
        if [[ -n "$pid" ]] && kill -0 "$pid" 2>/dev/null && grep -q google_standin.py "/proc/$pid/cmdline" 2>/dev/null; then
            echo "$pid"
            return 0
        fi
    fi
    return 1
}

stop_server() {
    local pid
    if pid="$(running_pid)"; then
        kill "$pid"
        for _ in $(seq 50); do
            kill -0 "$pid" 2>/dev/null || break
            sleep 0.1
        done
        echo "google_standin: stopped (pid $pid)"
    fi
    rm -f "$pidfile" "$argsfile"
}

if [[ "${1:-}" == "--stop" ]]; then
    stop_server
    exit 0
fi

store="${GOOGLEAPPS_STORE:-$repo/stubs/store/GoogleAppsStore}"
config="${1:-$repo/src/App.config}"
http_port="${GOOGLE_STANDIN_HTTP_PORT:-80}"
https_port="${GOOGLE_STANDIN_HTTPS_PORT:-443}"
mkdir -p "$store" "$state"
store="$(cd "$store" && pwd)"
config="$(cd "$(dirname "$config")" && pwd)/$(basename "$config")"
[[ -f "$config" ]] || echo "google_standin: warning: no config file $config (its ServerError text is used for unknown domains)" >&2

# 1. hosts entry
if ! grep -Eq '^[[:space:]]*127\.0\.0\.1([[:space:]]+[^[:space:]#]+)*[[:space:]]+www\.google\.com([[:space:]]|#|$)' /etc/hosts; then
    if [[ -s /etc/hosts && -n "$(tail -c 1 /etc/hosts)" ]]; then
        echo >> /etc/hosts
    fi
    echo "127.0.0.1 www.google.com" >> /etc/hosts
fi

# 2. certificate, made once; its own subject, so that Mono does not take a certificate that an
#    earlier clone made for its issuer
if [[ ! -s "$crt" || ! -s "$key" ]]; then
    openssl req -x509 -newkey rsa:2048 -sha256 -nodes -days 3650 \
        -keyout "$key" -out "$crt" -subj "/CN=www.google.com/OU=stand-in $(date +%s%N)" \
        -addext "subjectAltName=DNS:www.google.com" \
        -addext "basicConstraints=critical,CA:TRUE" \
        -addext "keyUsage=critical,digitalSignature,keyEncipherment,keyCertSign" \
        -addext "extendedKeyUsage=serverAuth" 2>/dev/null
    chmod 600 "$key"
fi

# 3. trusted by Mono. cert-sync makes Mono's store match the bundle it is given, so it gets the
#    system CA bundle with the stand-in's certificate added.
command -v cert-sync >/dev/null || { echo "google_standin: cert-sync missing (Debian package ca-certificates-mono)" >&2; exit 1; }
bundle="$state/mono-ca-bundle.crt"
{ cat /etc/ssl/certs/ca-certificates.crt 2>/dev/null || true; cat "$crt"; } > "$bundle"
cert-sync --quiet "$bundle" >/dev/null

# 4. the server
wanted="$store|$config|$http_port|$https_port"
if pid="$(running_pid)"; then
    if [[ "$(cat "$argsfile" 2>/dev/null)" == "$wanted" ]]; then
        echo "google_standin: already running (pid $pid), store $store"
        exit 0
    fi
    stop_server
fi
# A stand-in left running without its pid file (e.g. started from another clone, or its state
# folder removed) still holds the ports: stop that one, by its process id. Anything else on the
# ports is left alone, and the start below fails with the bind error in the log.
if command -v ss >/dev/null; then
    for port in "$http_port" "$https_port"; do
        for pid in $(ss -Hltnp "sport = :$port" 2>/dev/null | grep -o 'pid=[0-9]*' | cut -d= -f2 | sort -u); do
            if grep -q google_standin.py "/proc/$pid/cmdline" 2>/dev/null; then
                kill "$pid" && echo "google_standin: stopped an earlier stand-in (pid $pid) on port $port"
                for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
            fi
        done
    done
fi
nohup setsid "$python" "$here/google_standin.py" --store "$store" --config "$config" \
    --http-port "$http_port" --https-port "$https_port" --cert "$crt" --key "$key" \
    --pidfile "$pidfile" >>"$logfile" 2>&1 < /dev/null &
echo "$wanted" > "$argsfile"

for _ in $(seq 100); do
    if running_pid >/dev/null && "$python" - "$http_port" <<'EOF' 2>/dev/null
import sys, urllib.request
urllib.request.urlopen("http://127.0.0.1:%s/a/stand-in-check/" % sys.argv[1], timeout=2).read()
EOF
    then
        echo "google_standin: running (pid $(cat "$pidfile")), store $store, log $logfile"
        exit 0
    fi
    sleep 0.1
done
echo "google_standin: did not start; see $logfile" >&2
tail -n 20 "$logfile" >&2 || true
exit 1
