# Source it (. scripts/servers.sh): installs what is missing, starts Firebird 3 and PostgreSQL 15 (port 26551),
# makes the databases I_<system> and the test logins with a new random password, and exports II_* for the tests.
set -e
export DEBIAN_FRONTEND=noninteractive
ii_pkgs=""
command -v mono >/dev/null || ii_pkgs="$ii_pkgs mono-complete"
[ -x /usr/sbin/fbguard ] || ii_pkgs="$ii_pkgs firebird3.0-server"
[ -x /usr/lib/postgresql/15/bin/initdb ] || ii_pkgs="$ii_pkgs postgresql-15"
if [ -n "$ii_pkgs" ]; then apt-get update -q && apt-get install -y -q $ii_pkgs; fi
export II_SERVER=localhost II_INSTANCE=${II_INSTANCE:-/var/lib/ii} II_SYSTEM=${II_SYSTEM:-TEST}
export II_D_USER=II_TEST II_D_USER2=II_TEST2 II_D_PASSWORD=$(openssl rand -hex 12)
export II_F_USER=ii_test II_F_USER2=ii_test2 II_F_PASSWORD=$(openssl rand -hex 12)
ii_up(){ (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
ii_wait(){ for n in $(seq 60); do ii_up $1 && return 0; sleep 1; done; echo "no server on port $1"; return 1; }
# Firebird 3: the package cannot start it here
mkdir -p /run/firebird3.0 && chown firebird:firebird /run/firebird3.0
pgrep -x fbguard >/dev/null || runuser -u firebird -- /usr/sbin/fbguard -daemon -forever
ii_wait 3050
ii_db=$II_INSTANCE/I/DATABASE/$II_SYSTEM.I/I_$II_SYSTEM.FDB
mkdir -p "$(dirname "$ii_db")" && chown -R firebird:firebird "$II_INSTANCE"
(. /etc/firebird/3.0/SYSDBA.password; export ISC_USER ISC_PASSWORD
 [ -f "$ii_db" ] || echo "CREATE DATABASE 'localhost:$ii_db' DEFAULT CHARACTER SET UTF8;" | isql-fb -q -b
 isql-fb -q -b "localhost:$ii_db" <<SQL
CREATE OR ALTER USER $II_D_USER PASSWORD '$II_D_PASSWORD';
CREATE OR ALTER USER $II_D_USER2 PASSWORD '$II_D_PASSWORD';
GRANT CREATE TABLE TO USER $II_D_USER;
COMMIT;
SQL
)
# PostgreSQL 15, the Symfoware stand-in's server: a cluster of our own on port 26551
ii_pg=/var/lib/postgresql/ii_26551 ii_bin=/usr/lib/postgresql/15/bin
mkdir -p /var/run/postgresql && chown postgres:postgres /var/run/postgresql
[ -f $ii_pg/PG_VERSION ] || runuser -u postgres -- $ii_bin/initdb -D $ii_pg -E UTF8 --auth-local=peer --auth-host=scram-sha-256 >/dev/null
# started unless it answers; lock files left by a server that a machine's stop ended hold a PID that may be reused
ii_up 26551 || { rm -f $ii_pg/postmaster.pid /var/run/postgresql/.s.PGSQL.26551.lock
 runuser -u postgres -- $ii_bin/pg_ctl -D $ii_pg -l $ii_pg/log -w -o "-p 26551 -c listen_addresses=localhost" start; }
ii_wait 26551
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -p 26551 -d postgres <<SQL
SELECT 'CREATE ROLE $II_F_USER' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname='$II_F_USER')\gexec
SELECT 'CREATE ROLE $II_F_USER2' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname='$II_F_USER2')\gexec
ALTER ROLE $II_F_USER LOGIN PASSWORD '$II_F_PASSWORD';
ALTER ROLE $II_F_USER2 LOGIN PASSWORD '$II_F_PASSWORD';
SELECT 'CREATE DATABASE "I_$II_SYSTEM" OWNER $II_F_USER' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname='I_$II_SYSTEM')\gexec
SQL
