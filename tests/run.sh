#!/usr/bin/env bash
# Runs the built Update.exe under mono, as a user would, against a setup file served on 127.0.0.1.
exe=$(readlink -f out/Update.exe)
t=$(mktemp -d) && cd "$t" || exit 2
mkdir srv && printf 'MSI\0\1\2 setup' > srv/setup.msi
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 -m http.server "$port" --bind 127.0.0.1 -d srv >/dev/null 2>&1 & pid=$!
trap 'kill $pid; rm -rf "$t"' EXIT
until (: > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
dir='\Microsoft\ExcelAddinSetup\' msi='c:\TTmesaj\TTexcelSetup.msi' pass=0 fail=0
check() { # name, file asked for, "old" when an add-in is installed, what must hold after
  rm -rf w && mkdir w && cd w || exit 2
  [ "$3" = old ] && mkdir "$dir" && : > "${dir}Project1.dll"
  out=$(echo | mono "$exe" "http://127.0.0.1:$port/$2" 2>&1)
  if eval "$4"; then pass=$((pass + 1)); else fail=$((fail + 1)); printf 'FAIL: %s\n%s\n' "$1" "$out"; fi
  cd ..
}
check update setup.msi old 'cmp -s "$msi" ../srv/setup.msi && [ ! -e "$dir" ] && [ ! -e "${dir}Project1.dll" ] && [[ $out == *BASINIZ* ]]'
check 'no old add-in' setup.msi new '[[ $out == *"Could not find"* && $out == *BASINIZ* ]] && cmp -s "$msi" ../srv/setup.msi'
check 'address answers 404' missing.msi old '[ ! -e "$msi" ] && [ -e "${dir}Project1.dll" ] && [[ $out != *BASINIZ* ]]'
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
