#!/usr/bin/env bash
# Makes the program's databases and users on the local MariaDB (run as root) and loads the schema.
set -e
cd "$(dirname "$0")"
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS cyvador CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS cyvador_test CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS weixinmp CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'cyvador'@'localhost' IDENTIFIED BY 'cyvador';
CREATE USER IF NOT EXISTS 'cyvador'@'127.0.0.1' IDENTIFIED BY 'cyvador';
CREATE USER IF NOT EXISTS 'weixinmp'@'localhost' IDENTIFIED BY 'PASSWORD_PLACEHOLDER';
CREATE USER IF NOT EXISTS 'weixinmp'@'127.0.0.1' IDENTIFIED BY 'PASSWORD_PLACEHOLDER';
GRANT ALL ON cyvador.* TO 'cyvador'@'localhost', 'cyvador'@'127.0.0.1';
GRANT ALL ON cyvador_test.* TO 'cyvador'@'localhost', 'cyvador'@'127.0.0.1';
GRANT ALL ON weixinmp.* TO 'weixinmp'@'localhost', 'weixinmp'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
# The schema is loaded into an empty database only, so a second run keeps the data.
[ -n "$(mysql -uroot -N -e 'SHOW TABLES' cyvador)" ] || mysql -uroot cyvador < schema.sql
[ -n "$(mysql -uroot -N -e 'SHOW TABLES' weixinmp)" ] || mysql -uroot weixinmp < weixinmp.sql
