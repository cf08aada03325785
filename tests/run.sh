#!/usr/bin/env bash
# Builds the program and the tests, then runs every test with xunit's console runner under Mono in Xvfb.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build Tests.csproj -nologo -v:q -c Debug -o bin/out || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd bin/out
MONO_IOMAP=all xvfb-run -a mono "$runner" Tests.dll -noshadow -parallel none "$@" 2>&1 | tee run.log
rc=${PIPESTATUS[0]}
# The plain closing line: N passed, N failed, N skipped.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' run.log | tail -1 |
	while read t e f s; do echo "$((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; done
exit $rc
