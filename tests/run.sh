#!/usr/bin/env bash
# Builds the test project and runs it with xunit.runner.console under mono and Xvfb; extra args go to the runner.
set -o pipefail
cd "$(dirname "$0")/.." || exit 2
dotnet build tests/Nettuno2K.Tests/Nettuno2K.Tests.csproj -nologo -v q 2>&1 | grep -E "error|Build succeeded" | sort -u
[ ${PIPESTATUS[0]} -eq 0 ] || exit 1
# Mono's file dialogs open on ~/Desktop and stop on a message box where it is missing.
mkdir -p "$HOME/Desktop"
# The runner starts from bin/, so Application.StartupPath is the program's folder, as for Nettuno2K.exe.
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/*.* bin/
MONO_IOMAP=all xvfb-run -a mono bin/xunit.console.exe bin/Nettuno2K.Tests.dll -noappdomain -parallel none "$@" 2>&1 | tee /tmp/xunit.$$.log
rc=${PIPESTATUS[0]}
awk '/=== TEST EXECUTION SUMMARY ===/{f=1} f&&/Total:/{for(i=1;i<=NF;i++){if($i=="Failed:")fa=$(i+1)+0; if($i=="Total:")to=$(i+1)+0; if($i=="Skipped:")sk=$(i+1)+0}} END{printf "%d passed, %d failed\n", to-fa-sk, fa}' /tmp/xunit.$$.log
rm -f /tmp/xunit.$$.log
exit $rc
