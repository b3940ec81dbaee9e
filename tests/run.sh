#!/usr/bin/env bash
# Builds ZeroByteHandler and drives the built exe under mono as a user would, in temporary
# folders with a temporary HOME (Mono keeps the registry there). The licence window is passed
# only through the window itself, under an Xvfb display of this script's own.
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
exe=$root/src/bin/Debug/net48/ZeroByteHandler.exe
title="Zero-Byte Handler License Agreement"

if ! build=$(dotnet build "$root/src" -nologo 2>&1); then
  echo "$build"
  echo "0 passed, 1 failed"
  exit 1
fi

tmp=$(mktemp -d)
export HOME=$tmp/home
mkdir -p "$HOME"
n=90
while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
Xvfb :$n -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb 2>/dev/null; rm -rf "$tmp"' EXIT
export DISPLAY=:$n
for _ in $(seq 50); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.1; done

passed=0 failed=0 out=$tmp/out rc=0
ok() { # NAME CONDITION...: counts one check
  local name=$1; shift
  if "$@"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $name"; sed 's/^/  | /' "$out"; fi
}
has() { grep -qF -- "$1" "${2:-$out}"; }
lacks() { ! has "$@"; }
code() { [ "$rc" -eq "$1" ]; }

run() { # DIR ANSWERS ARGS...: runs with no display, so a licence window would fail the run
  local dir=$1 answers=$2; shift 2
  (cd "$dir" && printf "$answers" | DISPLAY= timeout 60 mono "$exe" "$@" >"$out" 2>/dev/null)
  rc=$?
}

licence() { # KEY DIR ARGS...: runs, waits for the licence window and sends it KEY
  local key=$1 dir=$2 win
  shift 2
  (cd "$dir" && exec timeout 60 mono "$exe" "$@" </dev/null >"$out" 2>/dev/null) &
  local pid=$!
  win=$(timeout 60 xdotool search --sync --name "$title" | head -1)
  while [ -n "$win" ] && kill -0 $pid 2>/dev/null; do
    xdotool key --window "$win" "$key" 2>/dev/null
    sleep 1
  done
  wait $pid
  rc=$?
  [ -n "$win" ]
}

fresh() { # makes a folder with empty files a and b and a non-empty file c
  local d; d=$(mktemp -d "$tmp/src.XXXX")
  touch "$d/a" "$d/b"
  echo data >"$d/c"
  echo "$d"
}

# licence: Decline ends the run; the window comes back until Accept, and not after it
work=$(fresh)
ok "licence window shows on first run" licence alt+d "$work"
ok "Decline prints its message and exits 255" eval 'has "EULA declined." && code 255'
ok "licence window shows again after Decline" licence alt+a "$work"
ok "Accept lets the run go on" eval 'has "Zero-byte file found: a" && code 0'
ok "Accept writes EULA.rtf with the title in bold" has '\b ZERO BYTE HANDLER: END-USER LICENSE AGREEMENT' "$work/EULA.rtf"
run "$work" ""
ok "no licence window after Accept" eval 'has "Zero-byte file found: a" && code 0'

# help
run "$tmp" "" "/?"
ok "help lists usage and switches" eval 'has "Usage: ZeroByteHandler [SourceDir]" && has "/D Deletes" && has "/Q Quiet mode" && has "/E Exports" && has "/M Moves" && has "/L Logs"'

# report
src=$(fresh)
run "$tmp" "" "$src"
ok "report lists just the empty files" eval 'has "found: a" && has "found: b" && lacks "found: c" && code 0'
run "$src" ""
ok "no argument scans the current folder" eval 'has "Using local directory" && has "found: a" && has "found: b"'
none=$(mktemp -d "$tmp/none.XXXX")
echo data >"$none/c"
run "$tmp" "" "$none"
ok "a folder with none says so" has "No zero-byte files found in the specified directory."

# delete
src=$(fresh)
run "$tmp" "" "$src" /D /Q
ok "/D /Q deletes every empty file and keeps the rest" eval '[ ! -e "$src/a" ] && [ ! -e "$src/b" ] && [ -s "$src/c" ]'
src=$(fresh)
run "$tmp" 'y\nn\n' "$src" /D
mapfile -t asked < <(grep -o 'Delete file [ab]' "$out" | cut -c13)
ok "/D asks for each file and deletes only on y" eval '[ ${#asked[@]} -eq 2 ] && [ ! -e "$src/${asked[0]}" ] && [ -e "$src/${asked[1]}" ] && [ -s "$src/c" ]'

# move
src=$(fresh)
dest=$(mktemp -d "$tmp/dest.XXXX")
run "$tmp" "" "$src" /M "$dest"
ok "/M moves the empty files" eval '[ -e "$dest/a" ] && [ -e "$dest/b" ] && [ ! -e "$src/a" ] && [ ! -e "$src/b" ] && [ -s "$src/c" ] && [ ! -e "$dest/c" ]'
src=$(fresh)
echo old >"$dest/a"
run "$tmp" "" "$src" /M "$dest" /Q
ok "/M /Q overwrites a file of the same name" eval '[ -e "$dest/a" ] && [ ! -s "$dest/a" ] && [ ! -e "$src/a" ]'
src=$(fresh)
echo old >"$dest/a"
rm "$src/b"
run "$tmp" 'n\n' "$src" /M "$dest"
ok "/M without /Q keeps the file on n" eval 'has "already exists. Overwrite file (Y/N)?" && [ -e "$src/a" ] && has old "$dest/a"'

# export
src=$(fresh)
run "$tmp" "" "$src" /E "$src/list.txt"
list=$src/list.txt
ok "/E writes the list" eval 'has "Source directory is: $src" "$list" && has "Zero-byte files found:" "$list" && grep -qx a "$list" && grep -qx b "$list" && ! grep -qx c "$list" && has "Date of export" "$list"'
ok "/E does not report its own list file" eval 'lacks "found: list.txt" && lacks "list.txt" "$list"'
run "$tmp" "" "$none" /E "$tmp/empty.txt"
ok "/E with none found says so" has "No zero-byte files were found." "$tmp/empty.txt"

# log
src=$(fresh)
run "$tmp" "" "$src" /D /Q /L "$src/log.txt"
log=$src/log.txt
ok "/L logs the header, command, actions and end time" eval 'has "ZeroByteHandler v1.0 - Handles zero-byte files" "$log" && has "User command:" "$log" && has "Zero-byte file found: a" "$log" && has "Deleting zero-byte file b" "$log" && has "--End time:" "$log" && lacks "found: log.txt" "$log"'

# argument errors: each prints its message and exits 255
src=$(fresh)
argerror() { # MESSAGE ARGS...
  local message=$1; shift
  run "$tmp" "" "$@"
  ok "error: $message" eval 'has "$message" && code 255'
}
argerror "You need to specify the source directory prior to using any switches." /D "$src"
argerror "The specified directory does not exist." "$tmp/missing"
argerror "Invalid switch specified." "$src" /X
argerror "Cannot use /D and /M switches simultaneously." "$src" /D /M "$dest"
argerror "Full file name not specified for switch /E." "$src" /E
argerror "Log file not specified for switch /L." "$src" /L
argerror "The specified directory does not exist." "$src" /M "$tmp/missing"
argerror "You need to specify a directory after the /M switch." "$src" /M

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
