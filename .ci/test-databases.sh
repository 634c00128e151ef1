#!/usr/bin/env bash
# Starts PostgreSQL and MariaDB (Debian's packages) and creates the source-side tests' database shop on each,
# owned by user brivitro (password brivitro), from tests/data/shop-postgresql.sql and tests/data/shop-mariadb.sql.
# The tests reach them on 127.0.0.1 through tests/test-databases.json.
set -euo pipefail
cd "$(dirname "$0")/.."

pg_isready -q -h 127.0.0.1 2>/dev/null || service postgresql start
mysqladmin ping >/dev/null 2>&1 || service mariadb start
for i in $(seq 30); do pg_isready -q -h 127.0.0.1 && mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done

su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
DROP DATABASE IF EXISTS shop;
DROP ROLE IF EXISTS brivitro;
CREATE ROLE brivitro LOGIN PASSWORD 'brivitro';
CREATE DATABASE shop OWNER brivitro;
SQL
PGPASSWORD=brivitro psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U brivitro -d shop -f tests/data/shop-postgresql.sql

mysql -e "DROP DATABASE IF EXISTS shop; CREATE DATABASE shop;
  CREATE USER IF NOT EXISTS 'brivitro'@'127.0.0.1' IDENTIFIED BY 'brivitro';
  CREATE USER IF NOT EXISTS 'brivitro'@'localhost' IDENTIFIED BY 'brivitro';
  GRANT ALL ON shop.* TO 'brivitro'@'127.0.0.1'; GRANT ALL ON shop.* TO 'brivitro'@'localhost';
  GRANT SELECT ON mysql.proc TO 'brivitro'@'127.0.0.1';"
mysql -h 127.0.0.1 -u brivitro -pbrivitro shop < tests/data/shop-mariadb.sql
