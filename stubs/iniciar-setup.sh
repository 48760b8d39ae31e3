#!/usr/bin/env bash
# Starts the setup here with its stand-ins: the SQL Server stand-in on 127.0.0.1,14330 (App.config's
# ServidorBanco) with the rows of sessaoaplicativo.tsv, the download host proxy on 127.0.0.1:18080
# serving run/download, and the regsvr32 stand-in in run/System32. The setup runs in run/, with
# http_proxy set for it alone. Zips go in run/download/download.erp-vendor.example/<path of the URL>.
set -euo pipefail
raiz=$(cd "$(dirname "$0")/.." && pwd)
exe=$raiz/002_SetupERPGalraroFramework/bin/Debug/net48/SetupERPGalraroFramework.exe
[ -f "$exe" ] || dotnet build "$raiz/002_SetupERPGalraroFramework/SetupERPGalraroFramework.csproj"

mkdir -p "$raiz/run/download/download.erp-vendor.example" "$raiz/run/System32"
cp "$raiz/stubs/regsvr32.sh" "$raiz/run/System32/regsvr32.exe"

python3 "$raiz/stubs/tds_sqlserver.py" 14330 "$raiz/stubs/sessaoaplicativo.tsv" >/dev/null &
banco=$!
python3 "$raiz/stubs/proxy_download.py" 18080 "$raiz/run/download" >/dev/null &
proxy=$!
trap 'kill $banco $proxy' EXIT
sleep 1

cd "$raiz/run"
http_proxy=http://127.0.0.1:18080 mono "$exe"
