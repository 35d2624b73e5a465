#!/usr/bin/env bash
# Builds the launcher, then runs it under Mono with stubs/steam as Steam, each case with a registry of its own.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q >/dev/null || exit 1
pass=0 fail=0
launch() { # $1: the Steam key's values, or - for no key; the rest: the launcher's arguments
  export HOME=$(mktemp -d); key=$HOME/.mono/registry/CurrentUser/software/valve/steam
  [ "$1" = - ] || { mkdir -p "$key" && echo "<values>$1</values>" >"$key/values.xml"; }
  shift; out=$(timeout 30 mono bin/Debug/net48/CrudeModStarter.exe "$@" </dev/null)
}
check() { # $1: the case; $2: what the output must end with
  if [[ $out == *"$2" ]]; then pass=$((pass+1)); else fail=$((fail+1)); printf 'FAIL: %s\n%s\n' "$1" "$out"; fi
}
steam="<value name=\"SteamExe\" type=\"string\">$PWD/stubs/steam</value>"
started=$'Starting DOW2Reincarnate...\n-applaunch\n56400\n-modname\nDOW2Reincarnate'
missing=$'Could not find STEAM!\nPlease ensure that STEAM is installed.\nPress Enter to continue...'
launch "$steam" -dev -novid
check "extra arguments reach Steam in order" "$started"$'\n-dev\n-novid'
launch "$steam" -dev "My Mods/x y"
check "an argument with a space reaches Steam whole" "$started"$'\n-dev\nMy Mods/x y'
launch -
check "no Steam key" "$missing"
launch ""
check "Steam key without SteamExe" "$missing"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
