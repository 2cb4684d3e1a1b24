#!/bin/bash
# Builds the site, starts a copy of it on 127.0.0.1 through start.sh and drives each job with curl.
cd "$(dirname "$0")"
dotnet build src -nologo -v q || exit 1
PORT=${1:-8090}
B=http://127.0.0.1:$PORT
SITE=$(mktemp -d)
cp -r src/bin src/Views src/App_Data src/Global.asax src/Web.config "$SITE"
rm -f "$SITE/App_Data/Database1.db"
./start.sh $PORT "$SITE" > "$SITE/server.log" 2>&1 &
trap 'kill $!; wait; rm -rf "$SITE"' EXIT
for i in $(seq 120); do curl -sf -o /dev/null $B/ && break; sleep 1; done
pass=0 fail=0
check() { if [ "$2" ] && [[ "$2" != *no* ]]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
has() { grep -qF -- "$2" <<< "$1" && echo yes || echo no; }
db() { sqlite3 "$SITE/App_Data/Database1.db" "$1"; }
T=$(mktemp -d)
head -c 5000 /dev/urandom > "$T/Tune.mp3"; cp "$T/Tune.mp3" "$T/Tango.mp3"; cp "$T/Tune.mp3" "$T/Waltz.mp3"; cp "$T/Tune.mp3" "$T/Trot.mp3"; echo text > "$T/notes.txt"

home=$(curl -s $B/)
check "home page forms" "$(has "$home" 'id="login"')$(has "$home" 'action="/Login/login"')$(has "$home" 'action="/Reg/reg"')$(has "$home" '/Contact/contact')"

cp "$T/Tune.mp3" "$SITE/Songs/Put.mp3"
check "download" "$(curl -s -D "$T/h" $B/Home/download?file=Put.mp3 | cmp -s - "$T/Tune.mp3" && grep -q audio/mpeg "$T/h" && echo yes)"
check "download unknown file" "$([ "$(curl -s -o /dev/null -w '%{http_code}' $B/Home/download?file=none.mp3)" != 200 ] && echo yes)"

check "register" "$(has "$(curl -s -d 'username=ann&password=pw' $B/Reg/reg)" 'Welcome, ann')$([ "$(db 'select password from registertables')" != pw ] || echo no)"
check "taken name" "$(has "$(curl -s -i -d 'username=ann&password=x' $B/Reg/reg)" 'Location: /Regerror/regerror')"
check "username check" "$(has "$(curl -s "$B/Reg/GetStudent?username=ann")" '"Not Available!"')$(has "$(curl -s "$B/Reg/GetStudent?username=bo")" '"Available!"')"
check "log in" "$(has "$(curl -s -i -c "$T/c" -d 'username=ann&password=pw' $B/Login/login)" 'Location: /Reg/reg')"
check "wrong password" "$(has "$(curl -s -i -d 'username=ann&password=x' $B/Login/login)" 'Location: /Logerror/logerror')"
check "log out" "$(has "$(curl -s -i $B/Logout/logout)" 'Location: /Home/Index/#login')"

check "contact form" "$(has "$(curl -s $B/Contact/contact)" 'action="/Contact/SubmitContact"')"
curl -s -d 'name=Ann&email=a@b.c&message=Hello there' $B/Contact/SubmitContact > /dev/null
check "contact stored" "$(has "$(db 'select name, email, message from contacttables')" 'Ann|a@b.c|Hello there')"

upload() { curl -s -b "$T/c" -F "file=@$T/$1" -F "ss=$2" $B/Upload/Index; }
check "upload" "$(has "$(upload Tune.mp3 Tom)" 'Song uploaded successfully')"
upload Tango.mp3 > /dev/null; upload Waltz.mp3 Tim > /dev/null; upload Trot.mp3 > /dev/null
check "song rows" "$([ "$(db "select name, artist, likes, dislikes from songs where id < 3")" = $'Tune|Tom|0|0\nTango|Not Mentioned|0|0' ] && echo yes)"
check "upload only mp3" "$(has "$(upload notes.txt)" 'Only .mp3 extension files are allowed!!')$([ ! -e "$SITE/Songs/notes.txt" ] && echo yes)"
check "upload no file" "$(has "$(curl -s -b "$T/c" -X POST $B/Upload/Index)" 'You have not specified a file.')"
check "upload needs login" "$(has "$(curl -s -i -F "file=@$T/Tune.mp3" $B/Upload/Index)" 'Location: /Home/Index/#login')"

page1=$(curl -s "$B/Members/members?name=t")
check "search page 1" "$([ "$(grep -c '<button data-song=.*GetLikes' <<< "$page1")" = 3 ] && has "$page1" 'name=t&amp;page=2')"
check "search page 2" "$([ "$(curl -s "$B/Members/members?name=t&page=2" | grep -c 'GetLikes')" = 1 ] && echo yes)"
check "no match" "$(has "$(curl -s -i "$B/Members/members?name=zz")" 'Location: /Noresults/noresults')$(has "$(curl -s -i "$B/Members/members?name=")" 'Location: /Noresults/noresults')"
link=$(grep -o '/Home/download?file=Waltz.mp3' <<< "$(curl -s "$B/Members/members?name=Tim")")
check "uploaded song downloads" "$(curl -s "$B$link" | cmp -s - "$T/Waltz.mp3" && echo yes)"

check "like and dislike" "$([ "$(curl -s "$B/Members/GetLikes?song=Tango")$(curl -s "$B/Members/GetLikes?song=Tango")$(curl -s "$B/Members/GetDislikes?song=Tango")" = '"1""2""1"' ] && [ "$(db "select likes, dislikes from songs where name = 'Tango'")" = '2|1' ] && echo yes)"
rm -rf "$T"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
