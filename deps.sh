# The Debian packages the shop needs, installed when missing; start.sh and test.sh source this.
missing=$(for p in mono-devel mono-fastcgi-server4 nginx-light sqlite3; do dpkg -s $p >/dev/null 2>&1 || echo $p; done)
if [ -n "$missing" ]; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
