#!/bin/sh
# Stand-in for Windows' regsvr32.exe (copied as regsvr32.exe into DiretorioSystem): exits 0 when the
# DLL named in its last argument exists (a Windows path: its backslashes are separators), 1 otherwise.
for argumento; do dll=$argumento; done
[ -n "${dll:-}" ] && [ -f "$(printf '%s' "$dll" | tr '\\' '/')" ]
