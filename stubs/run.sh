#!/usr/bin/env bash
# Starts the stand-ins for what this machine lacks, runs the command it is given from the project's
# root (the tests, or the program) and stops what it started:
#  - builds the stand-ins (gcc) into stubs/out and the program (dotnet build);
#  - the FEIG library stand-in, as feiscce.dll and fecomce.dll, into the program's and the tests'
#    folders;
#  - the LF reader (firmware family $LF_FIRMWARE, btrw-rw when unset) and the Syravo HF reader on
#    pseudo-terminals named like the settings' ports (LFPort, HFSyravoPort), in the current folder
#    and the tests' folder: Mono opens a port named COM1 as ./COM1;
#  - Xvfb and a window manager (openbox) when there is no display;
#  - FONTCONFIG_FILE set to stubs/fonts.conf, which adds Wine's Tahoma (the CE device's font);
#  - the command with LD_PRELOAD set to the modem-line library, and RFID_FIELD to the folder of the
#    tags in the readers' fields (stubs/out/field when unset; a sample tag each where none is set).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
out="$root/stubs/out"
settings="$root/src/RFID_Demo/App.config"
app_dir="$root/src/RFID_Demo/bin/Debug/net48"
test_dir="$root/tests/RFID_Demo.Tests/bin/Debug/net48"
mkdir -p "$out" "$app_dir" "$test_dir"

gcc -O2 -Wall -shared -fPIC -o "$out/feiscce.dll" "$root/stubs/feig.c"
gcc -O2 -Wall -shared -fPIC -o "$out/modemlines.so" "$root/stubs/modemlines.c" -ldl
gcc -O2 -Wall -o "$out/serialreader" "$root/stubs/serialreader.c"
for dir in "$app_dir" "$test_dir"; do
  cp "$out/feiscce.dll" "$dir/feiscce.dll"
  cp "$out/feiscce.dll" "$dir/fecomce.dll"
done
dotnet build "$root/src/RFID_Demo" -nologo -v q

export RFID_FIELD="${RFID_FIELD:-$out/field}"
mkdir -p "$RFID_FIELD"
[ -e "$RFID_FIELD/lf.txt" ] || echo "1 0012345678" > "$RFID_FIELD/lf.txt"
[ -e "$RFID_FIELD/syravo.txt" ] || echo "03 E004010012345678" > "$RFID_FIELD/syravo.txt"
[ -e "$RFID_FIELD/feig.txt" ] || echo "03 E004010087654321" > "$RFID_FIELD/feig.txt"
[ -e "$RFID_FIELD/feig-reader.txt" ] || echo "HF" > "$RFID_FIELD/feig-reader.txt"
export RFID_STUBS="$out"
export FONTCONFIG_FILE="$root/stubs/fonts.conf"

pids=()
cleanup() { [ ${#pids[@]} -eq 0 ] || kill "${pids[@]}" 2>/dev/null || true; }
trap cleanup EXIT

setting() { sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" "$settings"; }
serve() {  # serve PORT COMMAND: a pseudo-terminal named PORT here, COMMAND behind it
  rm -f "$1" "$test_dir/$1"
  socat PTY,link="$PWD/$1",raw,echo=0 EXEC:"$2",pty,raw,echo=0 &
  pids+=($!)
  for _ in $(seq 50); do [ -e "$1" ] && break; sleep 0.1; done
  [ "$PWD" = "$test_dir" ] || ln -s "$PWD/$1" "$test_dir/$1"
}
serve "$(setting LFPort)" "$out/serialreader lf ${LF_FIRMWARE:-btrw-rw}"
serve "$(setting HFSyravoPort)" "$out/serialreader syravo"

if [ -z "${DISPLAY:-}" ]; then
  Xvfb -displayfd 5 -screen 0 1024x768x24 5>"$out/display" 2>/dev/null &
  pids+=($!)
  for _ in $(seq 50); do [ -s "$out/display" ] && break; sleep 0.1; done
  export DISPLAY=":$(cat "$out/display")"
  # A window manager tells Mono which window is in front (SendKeys types into it).
  openbox --config-file "$root/stubs/openbox.xml" >/dev/null 2>&1 &
  pids+=($!)
  sleep 1
fi


LD_PRELOAD="$out/modemlines.so" "$@"
