#!/usr/bin/env bash
# Stand-in for the tax program's database and its ODBC driver: registers the
# user DSN "TaxWise 20YY" (YY: the last two characters of the installation
# folder's name, as StatusWindow builds it) with unixODBC, served by the SQLite
# ODBC driver from INSTALLATION/Database/taxrtn.dbf, which it creates from
# taxwise-schema.sql when missing.
# Usage: stubs/taxwise-dsn.sh INSTALLATION
set -e
folder=$(cd "$1" && pwd)
db="$folder/Database/taxrtn.dbf"
mkdir -p "$folder/Database"
[ -f "$db" ] || sqlite3 "$db" < "$(dirname "$0")/taxwise-schema.sql"
printf '[TaxWise 20%s]\nDriver=SQLite3\nDatabase=%s\n' "${folder: -2}" "$db" | odbcinst -i -s -h -r
