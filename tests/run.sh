#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (WinForms under xvfb-run when there is no display).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build QUAVANO.sln -nologo -clp:ErrorsOnly
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console" -path '*tools/net48/xunit.console.exe' | sort | tail -n 1)
run=(timeout 1500 mono "$runner" build/Tests/QUAVANO.Tests.dll -noshadow -appdomains denied -parallel none "$@")
# Mono's file dialogs remember their last folder in ~/.mono: each run gets a home of its own, with the Desktop they start in.
export HOME=$(mktemp -d) && mkdir "$HOME/Desktop"
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a "${run[@]}"); fi
export MONO_IOMAP=all
"${run[@]}" 2>&1 | tee build/test-output.txt
