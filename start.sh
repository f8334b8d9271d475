#!/usr/bin/env bash
# Starts the program as a cashier would: the stand-ins first (PostgreSQL, the printer, the outside
# servers), then the program under Mono on the current X display (under Xvfb when there is none).
# As written, the program's start ends at the licence check, which no licence passes here; the log
# (src/bin/Debug/net48/Logs/) tells why.
set -euo pipefail
cd "$(dirname "$0")"
stubs/services.sh
stubs/printer.sh
dotnet build src/Pharmacy.POS.Win.csproj -v q -clp:NoSummary >/dev/null
export MONO_IOMAP=all
cd src/bin/Debug/net48
# Mono's path mapping looks for the settings files' folders as C:/PPOSMobile/... here; those the program makes keep their backslashes.
mkdir -p C:/PPOSMobile/{PaymeGoPayment,ClickPassPayment,UzumBankPayment}-Settings
if [ -n "${DISPLAY:-}" ]; then
    mono Pharmacy.POS.Win.exe
else
    xvfb-run -a mono Pharmacy.POS.Win.exe
fi
