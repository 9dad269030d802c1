#!/usr/bin/env bash
# Builds the program, its plug-ins and the tests into build/, then runs the tests under Mono and
# Xvfb with the xunit console runner placed beside the program, so that Application.StartupPath,
# the settings and the plug-ins are the program's own. Ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q || exit 1
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472"
cp "$runner"/* build/
# The runner is the program here: it takes the program's settings, as on a first start.
sed 's/key="IsFirstRun" value="[a-z]*"/key="IsFirstRun" value="true"/' build/BeldeTor.exe.config > build/xunit.console.exe.config
rm -f build/results.xml build/LNPrerequisite.txt
# -noreset: WinForms under Mono opens the display, closes it and opens it again at once; an Xvfb
# that resets when its last client leaves drops that second connection now and then.
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" mono build/xunit.console.exe build/Tests.dll \
  -noshadow -noappdomain -parallel none -xml build/results.xml &
xvfb=$!
# A conversion stopped at the demo limit may leave its reader thread waiting for ever, as in the
# program, where ending the window ends the process: stop the runner once its results are written.
# Only this run's runner is stopped: the child of its own xvfb-run.
for _ in $(seq 1 1500); do
  kill -0 $xvfb 2>/dev/null || break
  if grep -qs "</assemblies>" build/results.xml; then sleep 5; pkill -P $xvfb -f xunit.console.exe; break; fi
  sleep 1
done
wait $xvfb
passed=$(grep -o 'result="Pass"' build/results.xml 2>/dev/null | wc -l)
failed=$(grep -o 'result="Fail"' build/results.xml 2>/dev/null | wc -l)
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
