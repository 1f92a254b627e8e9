#!/usr/bin/env bash
# Starts MariaDB when it is not running, then creates the databases pos (the program's) and
# pos_test (the tests'), the program's login pos/pos on 127.0.0.1 and the schema. Safe to rerun.
set -e
mysqladmin ping >/dev/null 2>&1 || /etc/init.d/mariadb start
mysql -e "CREATE USER IF NOT EXISTS 'pos'@'127.0.0.1' IDENTIFIED BY 'pos'"
for db in pos pos_test; do
  mysql -e "CREATE DATABASE IF NOT EXISTS $db CHARACTER SET utf8mb4; GRANT ALL ON $db.* TO 'pos'@'127.0.0.1'"
  mysql "$db" < "$(dirname "$0")/schema.sql"
done
