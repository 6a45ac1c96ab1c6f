#!/bin/sh
site=src/LoadFromFile/MVC4
setsid make -s start >/dev/null 2>&1 &
pass=0 fail=0
get() {
    curl -s --retry 60 --retry-connrefused --retry-delay 1 -w "$2" "http://127.0.0.1:8080/$1"
}
check() {
    if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: $2"; fi
}
check "start page" "$(get | grep -o 'form action="GetReport.aspx"')" 'form action="GetReport.aspx"'
check "report" "$(get 'GetReport.aspx?id=Sample' '%{content_type}')" "$(cat $site/Reports/Sample.mrt; echo application/json)"
echo '{}' > $site/outside.mrt
for id in '' Missing ../outside; do
    check "refused id=$id" "$(get "GetReport.aspx?id=$id" '%{size_download}')" 0
done
rm $site/outside.mrt
kill -- -$!
echo "$pass passed, $fail failed"
[ $fail = 0 ]
