#!/bin/sh
cd "$(dirname "$0")/.." && dotnet build -v q || exit 1
export FINTS_URL=stubs/bank.txt FINTS_USER=alice LC_ALL=de_DE.UTF-8
p=0 f=0
out=$(FINTS_PASS=1234 dotnet run --no-build)
[ "$out" = "Giro - 1250,75
Savings - -80" ] && p=$((p+1)) || { f=$((f+1)); echo "FAIL: $out"; }
out=$(FINTS_PASS=0 dotnet run --no-build)
[ $? = 1 ] && [ "$out" = "Failed to get the account information!" ] && p=$((p+1)) || { f=$((f+1)); echo "FAIL: $out"; }
echo "$p passed, $f failed"
[ $f = 0 ]
