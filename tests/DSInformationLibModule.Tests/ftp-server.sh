#!/bin/bash
# Starts a local FTP server (Debian's vsftpd) on 127.0.0.1:21 that serves the sample update
# files to anonymous log-ons, for the FTP tests and runs: ftp-root/ (the information files of
# DS_Information.dll) and what make-update-files.py lays for the update checks of NewVRF (host
# path /) and Inst_Const (host path /INST/) in their FTP_Class.
# Usage: ftp-server.sh [stop]
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=/tmp/vrf-ftp-root
CONF=/tmp/vrf-vsftpd.conf
PIDFILE=/tmp/vrf-vsftpd.pid

if [ "$1" = "stop" ]; then
    [ -f $PIDFILE ] && kill "$(cat $PIDFILE)" 2>/dev/null || true
    rm -f $PIDFILE
    exit 0
fi

need=""
[ -x /usr/sbin/vsftpd ] || need="vsftpd"
command -v python3 >/dev/null || need="$need python3"
if [ -n "$need" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need
    # Where the package starts Debian's own vsftpd service, stop it: this one takes port 21.
    case "$need" in *vsftpd*) invoke-rc.d vsftpd stop >/dev/null 2>&1 || true ;; esac
fi

# vsftpd will not serve a root that the ftp user may write to, so serve a copy owned by root.
rm -rf $ROOT
cp -r "$HERE/ftp-root" $ROOT
python3 "$HERE/make-update-files.py" $ROOT --host / --mdb-folder MDB_1 --mdb-name VRF_EU.mdb --mente Maintenance.xml
python3 "$HERE/make-update-files.py" $ROOT --host /INST/ --mdb-folder MDB --mdb-name VRF_EU.mdb --mente Mente.mdb
chown -R root:root $ROOT
chmod -R a+rX,go-w $ROOT
# The usage reports the programs upload (FTP_Class.SendFile) land here.
for d in MlAddress2/DXF INST/MlAddress/DXF; do
    mkdir -p $ROOT/$d && chown ftp $ROOT/$d
done
mkdir -p /var/run/vsftpd/empty

cat > $CONF <<CONF
listen=YES
listen_ipv6=NO
listen_address=127.0.0.1
listen_port=21
background=NO
anonymous_enable=YES
no_anon_password=YES
anon_root=$ROOT
local_enable=NO
write_enable=YES
anon_upload_enable=YES
anon_mkdir_write_enable=NO
anon_other_write_enable=NO
anon_umask=022
port_enable=YES
pasv_enable=YES
connect_from_port_20=NO
secure_chroot_dir=/var/run/vsftpd/empty
seccomp_sandbox=NO
use_localtime=NO
CONF

[ -f $PIDFILE ] && kill "$(cat $PIDFILE)" 2>/dev/null || true
/usr/sbin/vsftpd $CONF >/tmp/vrf-vsftpd.log 2>&1 &
echo $! > $PIDFILE
for i in 1 2 3 4 5 6 7 8 9 10; do
    (exec 3<>/dev/tcp/127.0.0.1/21) 2>/dev/null && exit 0
    sleep 0.5
done
echo "vsftpd did not start:" >&2; cat /tmp/vrf-vsftpd.log >&2; exit 1
