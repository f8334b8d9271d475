#!/usr/bin/env bash
# Starts every stand-in the program talks to, on 127.0.0.1, unless it already runs: PostgreSQL
# (stubs/postgres.sh) and the outside servers (stubs/Services: the fiscal module on 8088 and 13406,
# the others on 18080), whose process id goes to /var/tmp/pharmacy-services.pid. Idempotent.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
"$here/postgres.sh"

if ! (exec 3<>/dev/tcp/127.0.0.1/18080) 2>/dev/null; then
    dotnet build "$here/Services" -v q -clp:NoSummary -o /var/tmp/pharmacy-services >/dev/null
    cd /var/tmp/pharmacy-services
    nohup dotnet Services.dll >/var/tmp/pharmacy-services.log 2>&1 &
    echo $! >/var/tmp/pharmacy-services.pid
    for _ in $(seq 1 60); do
        (exec 3<>/dev/tcp/127.0.0.1/18080) 2>/dev/null && break
        sleep 0.5
    done
fi
