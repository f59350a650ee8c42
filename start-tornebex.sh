#!/bin/bash
# Starts TorneBex.exe (the launcher / web-order program) under Mono. Each run gets a fresh folder
# holding a copy of the registry seed (stubs/registry: LocalMachine -> MONO_REGISTRY_PATH,
# CurrentUser -> $HOME/.mono/registry) and the home folder (log under .config/DRAVONOR/YearAlbum/Log).
# Without a DISPLAY it runs itself under xvfb-run, with the openbox window manager: Mono raises
# Form.Activated, which the wait animation waits for, only when a window manager activates the window.
# Its start ends at the licensee-key check (ReadSpwebInfo, SERVICE_ERR_9002) with an error popup
# that waits for OK; nothing closes it under Xvfb, so the run is ended after TORNEBEX_TIMEOUT seconds
# (default 60; 0 = no limit) and the script exits with the program's exit code (124 when ended so).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
if [ -z "${DISPLAY:-}" ]; then
    exec env TORNEBEX_XVFB=1 xvfb-run -a -s "-screen 0 1280x1024x24" "$0" "$@"
fi
out="${TB_OUT:-$here/TorneBex/bin/Debug/net48}"
run="$(mktemp -d "${TMPDIR:-/tmp}/tornebex-run.XXXXXX")"
mkdir -p "$run/registry" "$run/home/.mono/registry"
cp -r "$here/stubs/registry/LocalMachine" "$run/registry/"
cp -r "$here/stubs/registry/CurrentUser" "$run/home/.mono/registry/"
export MONO_REGISTRY_PATH="$run/registry" HOME="$run/home" MONO_IOMAP=all
# The system browser stand-in (stubs/browser) for the sign-in popup's Register and Forgot password links, as in
# start-yearalbum.sh: each URL of the seed's URL key is linked to it under its own name, in a folder first on the PATH.
for url in $(grep -o 'http://[^<]*' "$run/registry/LocalMachine/software/dravonor/yearalbumlauncher/url/values.xml"); do
    mkdir -p "$run/urls/$(dirname "$url")" && ln -s "$here/stubs/browser/browser" "$run/urls/$url"
done
export PATH="$run/urls:$PATH"
# The order screen's browser engine (stubs/BrowserEngine) and the update client's server (stubs/VupCommWrapper).
export MONO_BROWSER_ENGINE=webkit VUPCOMM_SERVER=http://127.0.0.1:8731/vup
# Windows path stand-in (backslash separators in native file calls), when the build provides it.
if [ -f "$out/libwinpath.so" ]; then export LD_PRELOAD="$out/libwinpath.so"; fi
echo "TorneBex run folder: $run (log: $run/home/.config/DRAVONOR/YearAlbum/Log)"
if [ -n "${TORNEBEX_XVFB:-}" ]; then
    openbox &
    wm=$!
    trap 'kill $wm' EXIT
fi
limit="${TORNEBEX_TIMEOUT:-60}"
cmd=(mono "$out/TorneBex.exe")
if [ "$limit" != 0 ]; then cmd=(timeout "$limit" "${cmd[@]}"); fi
rc=0
"${cmd[@]}" || rc=$?
echo "TorneBex exit code: $rc"
exit $rc
