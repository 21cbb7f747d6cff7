#!/usr/bin/env bash
# Start and test commands of MeldeBex: net48 under Mono, MariaDB, and the stand-ins in stubs/.
#   ./run.sh test                       build, start MariaDB and the album site stand-in, run every test
#                                       (with stubs/bin first on PATH, as for the programs)
#   ./run.sh MeldeBex.exe [-noupgrade]  build if needed, start the services, run the main program
#   ./run.sh AutoUpgrade.exe            the same for the updater
# The programs need a display: run them under xvfb-run, or with DISPLAY set.
set -e
top=$(cd "$(dirname "$0")" && pwd)
export MONO_IOMAP=all
SITE_PORT=18080

start_db() {
  # MariaDB with sql_mode=MSSQL (the [bracketed] names of the SQL), the database, its user, the schema
  mysqladmin ping >/dev/null 2>&1 || service mariadb start >/dev/null
  mysql -e "SET GLOBAL sql_mode='MSSQL'; CREATE DATABASE IF NOT EXISTS meldebex DEFAULT CHARSET utf8mb4;
    CREATE USER IF NOT EXISTS 'meldebex'@'localhost' IDENTIFIED BY 'meldebex';
    GRANT ALL ON meldebex.* TO 'meldebex'@'localhost';"
  mysql meldebex < "$top/MeldeBex/schema.sql"
}

start_site() {
  # the album site and update server stand-in, on loopback
  (exec 3<>/dev/tcp/localhost/$SITE_PORT) 2>/dev/null && return
  nohup mono "$top/bin/AlbumSite.exe" $SITE_PORT "$top/stubs/AlbumSite/site.xml" "$top/stubs/update" \
    >>/tmp/albumsite.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/localhost/$SITE_PORT) 2>/dev/null && return; sleep 0.2; done
  echo "album site stand-in did not start" >&2; exit 1
}

case "$1" in
  test)
    dotnet build "$top/MeldeBex.slnx" -v q -nologo
    start_db
    start_site
    export http_proxy=http://localhost:$SITE_PORT PATH="$top/stubs/bin:$PATH"
    xvfb-run -a -s "-screen 0 1280x900x24" dotnet test "$top/tests/MeldeBex.Tests/MeldeBex.Tests.csproj" --no-build -nologo
    ;;
  *.exe)
    [ -f "$top/bin/$1" ] || dotnet build "$top/MeldeBex.slnx" -v q -nologo
    start_db
    start_site
    export http_proxy=http://localhost:$SITE_PORT PATH="$top/stubs/bin:$PATH"
    cd "$top/bin"
    exec mono "$@"
    ;;
  *)
    sed -n '2,7p' "$0"; exit 2
    ;;
esac
