#!/usr/bin/env bash
# Builds, starts the stand-in, runs the program against it and against a port where nothing listens.
cd "$(dirname "$0")"
dotnet build -v q || exit 1
PORT=18731
python3 stubs/aws.py $PORT 2>/dev/null &
STUB=$!
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.2; done
run() { http_proxy=http://127.0.0.1:$1 dotnet bin/Debug/net10.0/AmaSearch.dll "${@:2}"; }
mapfile -t got < <(run $PORT B000000001 B000000002 B000000003 B000000404; run 18732 B000000001)
kill $STUB
want=(
	$'B000000001\tTrue\t1980\thttp://127.0.0.1/dp/B000000001'
	$'B000000002\tTrue\t350\thttp://127.0.0.1/dp/B000000002'
	$'B000000003\tTrue\t0\thttp://127.0.0.1/dp/B000000003'
	$'B000000404\tTrue\t0\t'
	$'B000000001\tFalse\t0\t'
)
pass=0 fail=0
for i in "${!want[@]}"; do
	if [ "${got[$i]}" == "${want[$i]}" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: got '${got[$i]}', want '${want[$i]}'"; fi
done
echo "$pass passed, $fail failed"
[ $fail -eq 0 ]
