#!/usr/bin/env bash
# Builds every part into build/, then runs every test under a virtual display.
# With --no-test it only builds.
set -euo pipefail
cd "$(dirname "$0")"

mkdir -p build/stubs
gcc -shared -fPIC -O2 -Wall -o build/stubs/libd3d11.so stubs/d3d11.c
gcc -shared -fPIC -O2 -Wall -o build/stubs/libd3dcompiler_47.so stubs/d3dcompiler_47.c
for project in 001_InstallerCheckEnv/InstallerCheckEnv.csproj 002_Rain/example/Example.csproj tests/Tests.csproj; do
    xbuild /nologo /verbosity:minimal "$project"
done
[ "${1:-}" = "--no-test" ] && exit 0

status=0
xvfb-run -a nunit-console -nologo -noshadow -xml=build/TestResult.xml build/Tests.dll || status=$?
total=$(sed -n 's/.*<test-results[^>]* total="\([0-9]*\)".*/\1/p' build/TestResult.xml)
failed=$(sed -n 's/.*<test-results[^>]* errors="\([0-9]*\)" failures="\([0-9]*\)".*/\1 \2/p' build/TestResult.xml | awk '{print $1 + $2}')
echo "Tests: $((total - failed)) passed, $failed failed"
exit $status
