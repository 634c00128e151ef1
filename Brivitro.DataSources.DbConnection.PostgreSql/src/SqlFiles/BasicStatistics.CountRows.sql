-- The live row counts the statistics collector keeps for the tables of the connected database.
SELECT
    tables.schemaname AS "SCHEMA",
    tables.relname AS "NAME",
    CAST(NULL AS TEXT) AS "EXTERNAL_ID",
    tables.n_live_tup AS "ROW_COUNT"
FROM pg_catalog.pg_stat_user_tables AS tables
