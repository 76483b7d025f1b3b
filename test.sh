#!/usr/bin/env bash
# Builds the whole solution and runs the tests under Mono; prints "N passed, N failed".
set -u
cd "$(dirname "$0")"

if ! command -v mono >/dev/null 2>&1; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null || exit 1
fi

dotnet build CallaLio.sln -c Release || { echo "0 passed, 0 failed (build failed)"; exit 1; }

runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
result=$(mktemp)
mono "$runner" tests/CallaLio.Tests/bin/Release/net48/CallaLio.Tests.dll -noshadow -xml "$result"
status=$?

python3 - "$result" <<'PY'
import sys, xml.etree.ElementTree as ET
passed = failed = 0
try:
    for a in ET.parse(sys.argv[1]).getroot().iter('assembly'):
        passed += int(a.get('passed', 0))
        failed += int(a.get('failed', 0)) + int(a.get('errors', 0))
except Exception:
    failed += 1
print('%d passed, %d failed' % (passed, failed))
sys.exit(1 if failed else 0)
PY
summary=$?
rm -f "$result"
[ $status -eq 0 ] && [ $summary -eq 0 ]
