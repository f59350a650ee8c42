#!/bin/bash
# Starts YearAlbum.exe under Mono as its launcher does, with the four arguments (price-info XML,
# existing folder for the order ZIP, order file name, ZIP password): the samples of
# YearAlbum/samples unless four arguments are given. Each run gets a fresh folder holding a
# copy of the registry seed (stubs/registry: LocalMachine -> MONO_REGISTRY_PATH, CurrentUser ->
# $HOME/.mono/registry), the home folder (Documents, log) and the order folder.
# Without a DISPLAY it runs itself under xvfb-run, with the openbox window manager: Mono raises
# Form.Activated, which the start-up wait animation waits for, only when a window manager activates
# the window (on a display of your own, your window manager does). The first screen is 0112, whose new album leads on to
# 0141; closing the window (or its Back button) asks whether to stop the order, and OK ends the program (exit code 1:
# order cancelled).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
if [ -z "${DISPLAY:-}" ]; then
    exec env YEARALBUM_XVFB=1 xvfb-run -a -s "-screen 0 1280x1024x24" "$0" "$@"
fi
out="${YA_OUT:-$here/YearAlbum/bin/Debug/net48}"
run="$(mktemp -d "${TMPDIR:-/tmp}/yearalbum-run.XXXXXX")"
mkdir -p "$run/registry" "$run/home/.mono/registry" "$run/order"
cp -r "$here/stubs/registry/LocalMachine" "$run/registry/"
cp -r "$here/stubs/registry/CurrentUser" "$run/home/.mono/registry/"
# The stand-in server's address (YA_SERVER, default the seed's http://127.0.0.1:8731) in the registry copy.
grep -rl "http://127.0.0.1:8731" "$run/registry" | xargs -r sed -i "s#http://127.0.0.1:8731#${YA_SERVER:-http://127.0.0.1:8731}#g"
export MONO_REGISTRY_PATH="$run/registry" HOME="$run/home" MONO_IOMAP=all
# The system browser stand-in (stubs/browser): Mono's Process.Start of a URL runs the program of that name on
# the PATH, so each URL of the seed's URL key is linked to it under its own name, in a folder first on the PATH.
for url in $(grep -o 'http://[^<]*' "$run/registry/LocalMachine/software/dravonor/yearalbum/url/values.xml"); do
    mkdir -p "$run/urls/$(dirname "$url")" && ln -s "$here/stubs/browser/browser" "$run/urls/$url"
done
export PATH="$run/urls:$PATH"
# The cart and order-again screens' browser engine (stubs/BrowserEngine).
export MONO_BROWSER_ENGINE=webkit
# Windows path stand-in (backslash separators in native file calls), when the build provides it.
if [ -f "$out/libwinpath.so" ]; then export LD_PRELOAD="$out/libwinpath.so"; fi
# Memory card, CD/DVD and iPhone stand-ins (libdrives preloaded, libWIAAcquire): the photos in the
# run folder's media/card, media/cd and media/iphone are a removable drive's, a CD's and an iPhone's.
mkdir -p "$run/media/card" "$run/media/cd" "$run/media/iphone"
export YA_CARD="$run/media/card" YA_CD="$run/media/cd" YA_IPHONE="$run/media/iphone"
if [ -f "$out/libdrives.so" ]; then export LD_PRELOAD="${LD_PRELOAD:+$LD_PRELOAD:}$out/libdrives.so"; fi
# The page-flip preview (0501, 0901) reads its movie from CommonApplicationData/YAPreview, where the
# installer puts it: /usr/share/YAPreview under Mono (left out when that folder cannot be written).
mkdir -p /usr/share/YAPreview 2>/dev/null && cp "$out/YAPreview/PageFlipping.swf" /usr/share/YAPreview/ 2>/dev/null || true
# The program changes to its own folder first, so the two paths are passed absolute.
if [ $# -eq 4 ]; then
    args=("$(realpath "$1")" "$(realpath "$2")" "$3" "$4")
else
    args=("$here/YearAlbum/samples/PriceInfo.xml" "$run/order" "YA0000000001" "sample-password")
fi
echo "YearAlbum run folder: $run (log: $run/home/.config/DRAVONOR/YearAlbum/Log)"
if [ -n "${YEARALBUM_XVFB:-}" ]; then
    openbox &
    wm=$!
    trap 'kill $wm' EXIT
fi
rc=0
mono "$out/YearAlbum.exe" "${args[@]}" || rc=$?
echo "YearAlbum exit code: $rc"
exit $rc
