#!/usr/bin/env bash
# Starts the stand-in Paymentech host on a free port, runs the example against it, and stops the host.
#   bash example/run.sh [runtime key]
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build stubs/Stubs.csproj -v q -nologo -clp:ErrorsOnly -clp:NoSummary -o stubs/bin/run >/dev/null
dotnet build example/Example.csproj -v q -nologo -clp:ErrorsOnly -clp:NoSummary -o example/bin/run >/dev/null
out=$(mktemp)
# The host stops at the end of its input: keep that open until the example is done.
exec 3> >(mono stubs/bin/run/IxraRa.SyneLio.Stubs.exe paymentech=0 > "$out")
for _ in $(seq 100); do grep -q "listening" "$out" && break; sleep 0.1; done
port=$(sed -n 's/.*127\.0\.0\.1:\([0-9]*\).*/\1/p' "$out" | head -1)
set +e
mono example/bin/run/IxraRa.SyneLio.Example.exe "http://127.0.0.1:$port/NetConnect/controller" "$@"
status=$?
exec 3>&-
rm -f "$out"
exit $status
