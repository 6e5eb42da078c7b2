#!/usr/bin/env bash
# Installs (Debian, as root) and starts on loopback what the build, tests and start need:
# PostgreSQL behind the Dm and Kdbndp stand-ins (databases dm and kingbase), Firebird with the
# database convert.fdb, both for the user conv with the password conv. It may be run again.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq mono-complete xvfb xauth postgresql firebird3.0-server > /dev/null
pg_ctlcluster 15 main start 2> /dev/null || true
su postgres -c "psql -qc \"create role conv login password 'conv'\"" 2> /dev/null || true
for db in dm kingbase; do su postgres -c "createdb -O conv $db" 2> /dev/null || true; done
pgrep -x fbguard > /dev/null || su firebird -s /bin/sh -c "/usr/sbin/fbguard -daemon -forever"
until (exec 3<> /dev/tcp/127.0.0.1/3050) 2> /dev/null; do sleep 1; done
data=/var/lib/firebird/3.0/data
if [ ! -f $data/convert.fdb ]; then
  . /etc/firebird/3.0/SYSDBA.password
  isql-fb -q <<SQL
create database 'localhost:$data/setup.fdb' user 'sysdba' password '$ISC_PASSWORD';
create or alter user conv password 'conv';
grant create database to user conv;
commit;
drop database;
create database 'localhost:$data/convert.fdb' user 'conv' password 'conv';
SQL
fi
