#!/bin/bash
# Builds BackEnd.sln and runs every test under Xvfb; the last line is "N passed, N failed".
cd "$(dirname "$0")"
dotnet build BackEnd.sln || exit 1
out=tests/bin/Debug/net48
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
cp -r "$packages"/xunit.runner.console/2.9.3/tools/net48/* "$out"/
rm -f "$out"/results.xml
(cd "$out" && MONO_IOMAP=all xvfb-run -a mono xunit.console.exe Tests.dll -parallel none -noshadow -noappdomain -xml results.xml)
attr() { grep -o "<assembly [^>]*" "$out"/results.xml | grep -o " $1=\"[0-9]*\"" | grep -o "[0-9]*"; }
passed=$(attr passed); failed=$(( $(attr failed) + $(attr errors) ))
echo "${passed:-0} passed, ${failed:-1} failed"
[ -n "$passed" ] && [ "$passed" -gt 0 ] && [ "$failed" -eq 0 ]
