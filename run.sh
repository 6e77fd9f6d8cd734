#!/usr/bin/env bash
# bash run.sh test          build everything, run the tests under wine64 + Xvfb
# bash run.sh start [args]  build the program and start it under wine64 (Xvfb unless DISPLAY is set)
set -euo pipefail
cd "$(dirname "$0")"
case "$(uname -m)" in aarch64|arm64) rid=win-arm64 ;; *) rid=win-x64 ;; esac

need=()
[ -x /usr/lib/wine/wine64 ] || need+=(wine64)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
[ -f /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf ] || need+=(fonts-dejavu-core)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends "${need[@]}" >/dev/null
fi
# no crash debugger: an unhandled exception ends the program with its message instead of waiting on winedbg
export WINEPREFIX="${WINEPREFIX:-$PWD/.wine}" WINEDEBUG=-all WINEDLLOVERRIDES="winedbg.exe=d"
mkdir -p "$WINEPREFIX"
# GDI+ asks for the Windows sans-serif font (FontFamily.GenericSansSerif), which Wine lacks: DejaVu Sans stands in
if ! grep -qs 'Microsoft Sans Serif' "$WINEPREFIX/user.reg"; then
  /usr/lib/wine/wine64 reg add 'HKCU\Software\Wine\Fonts\Replacements' /v 'Microsoft Sans Serif' /d 'DejaVu Sans' /f >/dev/null 2>&1
fi

wine() { # wine64 under Xvfb unless a display is set
  if [ -n "${DISPLAY:-}" ]; then /usr/lib/wine/wine64 "$@"; else xvfb-run -a -s "-screen 0 1280x1024x24" /usr/lib/wine/wine64 "$@"; fi
}

publish() { dotnet publish "$1" -c Release -r "$rid" --self-contained -o "$2" -v quiet -nologo -clp:ErrorsOnly; }

case "${1:-}" in
  test)
    dotnet build App.slnx -nologo -v quiet -clp:ErrorsOnly
    publish tests/Tests.csproj out/tests
    rm -f out/tests/results.xml
    set +e
    wine out/tests/Tests.exe -xml out/tests/results.xml 2>&1 | tr -d '\r'
    rc=${PIPESTATUS[0]}
    set -e
    total=$(grep -o 'total="[0-9]*"' out/tests/results.xml 2>/dev/null | head -1 | grep -o '[0-9]*' || echo 0)
    failed=$(grep -o 'failed="[0-9]*"' out/tests/results.xml 2>/dev/null | head -1 | grep -o '[0-9]*' || echo 0)
    skipped=$(grep -o 'skipped="[0-9]*"' out/tests/results.xml 2>/dev/null | head -1 | grep -o '[0-9]*' || echo 0)
    echo "$((total - failed - skipped)) passed, $failed failed, $skipped skipped"
    [ "$rc" -eq 0 ] && [ "$total" -gt 0 ] && [ "$failed" -eq 0 ]
    ;;
  start)
    shift
    publish src/App.csproj out/app
    wine out/app/QuaraRa.exe "$@"
    ;;
  *) echo "usage: bash run.sh test | start [args]" >&2; exit 2 ;;
esac
