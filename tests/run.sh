#!/usr/bin/env bash
# Builds the program, its plug-ins and the tests into build/, then runs the tests under Mono and
# Xvfb with the xunit console runner placed beside the program (Application.StartupPath is the
# folder of the program Mono started). Ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472"
cp "$runner"/* build/
rm -f build/MailConverter.log
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono build/xunit.console.exe build/Tests.dll -noshadow -parallel none -xml build/results.xml
code=$?
passed=$(grep -o 'result="Pass"' build/results.xml 2>/dev/null | wc -l)
failed=$(grep -o 'result="Fail"' build/results.xml 2>/dev/null | wc -l)
echo "$passed passed, $failed failed"
[ "$code" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
