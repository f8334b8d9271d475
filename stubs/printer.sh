#!/usr/bin/env bash
# Stand-in for the receipt printer: CUPS (Debian's cups) with the virtual PDF printer of
# printer-driver-cups-pdf, named PDF and made the system's default printer, so that Mono's
# PrinterSettings reports it (stubs/Management shows it to the program on a USB port) and print
# jobs become PDF files. Starts cupsd unless it runs, adds the printer unless it is there.
# Run as root. Idempotent; quick when all is in place.
set -euo pipefail
command -v cupsd >/dev/null && [ -e /usr/lib/cups/backend/cups-pdf ] ||
    { echo "printer.sh: CUPS is not installed (apt-get install cups printer-driver-cups-pdf)" >&2; exit 1; }

if [ "$(lpstat -r 2>/dev/null)" != "scheduler is running" ]; then
    cupsd
    for _ in $(seq 1 40); do [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] && break; sleep 0.25; done
fi
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
[ "$(lpstat -d 2>/dev/null)" = "system default destination: PDF" ] || lpadmin -d PDF
