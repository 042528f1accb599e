#!/usr/bin/env bash
# Printer stand-in: a CUPS queue named PDF (cups-pdf) as the default printer, so that Mono has a
# printer to print to. cups-pdf writes each printed job as a PDF under ~/PDF.
set -e
command -v cupsd >/dev/null && [ -e /usr/lib/cups/backend/cups-pdf ] ||
	{ apt-get update && apt-get install -y cups printer-driver-cups-pdf; }
running() { lpstat -r | grep -qx 'scheduler is running'; }
running || cupsd
for i in $(seq 30); do running && break; sleep 1; done
lpstat -v PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
