#!/usr/bin/env bash
# Runs Program.exe as its users do, in a fresh WINDIR each time, under xvfb-run -a.
cd "$(dirname "$0")/../src/bin/Debug/net48" || exit 1
pass=0 fail=0
run() { WINDIR=$W MONO_IOMAP=all timeout 60 mono Program.exe; }
has() { cmp $1 $W/fonts/$1; }
ini() { [ "$(cat $W/win.ini)" = "$(printf '[fonts]'; printf '\n%s(TrueType)=%s' "$@")" ]; }

fresh_install() {
  W=$(mktemp -d); mkdir $W/fonts
  run && has STXIHEI.TTF && has STZHONGS.TTF && ini Stxihei STXIHEI.TTF Stzhongs STZHONGS.TTF
}
installed_font_left_alone() {
  W=$(mktemp -d); mkdir $W/fonts; echo other >$W/fonts/STXIHEI.TTF
  run && [ "$(cat $W/fonts/STXIHEI.TTF)" = other ] && has STZHONGS.TTF && ini Stzhongs STZHONGS.TTF
}
box_per_failed_font() { # presses Return on each, as a user would
  W=$(mktemp -d); run & pid=$!
  for font in 1 2; do
    ok=$(timeout 20 xdotool search --sync --onlyvisible --name '^OK$') || return 1
    xdotool key --window $ok Return 2>/dev/null
    while xdotool search --onlyvisible --name '^OK$' | grep -qx $ok; do sleep .1; done
  done
  wait $pid && [ -z "$(ls -A $W)" ]
}

for t in fresh_install installed_font_left_alone box_per_failed_font; do
  if $t; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $t"; fi
done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
