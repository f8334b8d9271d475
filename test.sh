#!/usr/bin/env bash
# Builds the program and runs its tests under Mono and Xvfb (with openbox), installing what is missing first and
# starting the stand-ins (stubs/services.sh, stubs/printer.sh).
set -euo pipefail
cd "$(dirname "$0")"

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
command -v openbox >/dev/null || need+=(openbox)
command -v gcc >/dev/null || need+=(gcc)
ls /usr/lib/postgresql/*/bin/pg_ctl >/dev/null 2>&1 || need+=(postgresql)
command -v cupsd >/dev/null && [ -e /usr/lib/cups/backend/cups-pdf ] || need+=(cups printer-driver-cups-pdf)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi

# The tests sell the sample stock: each run starts on the database as the schema makes it.
rm -f "${PHARMACY_PGDATA:-/var/tmp/pharmacy-pg}/schema-${PHARMACY_DB:-pharmacy}.sha1"
stubs/services.sh
stubs/printer.sh
export MONO_IOMAP=all
# Under a window manager, as on a cashier's desktop: Mono's focus and modal windows follow it.
xvfb-run -a sh -c 'openbox >/dev/null 2>&1 & sleep 1; dotnet test tests/Pharmacy.POS.Win.Tests'
