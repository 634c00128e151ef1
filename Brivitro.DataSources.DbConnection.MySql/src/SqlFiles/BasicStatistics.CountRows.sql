-- The row counts information_schema keeps for the tables of the database (estimates for InnoDB).
SELECT
    t.TABLE_SCHEMA AS `SCHEMA`,
    t.TABLE_NAME AS `NAME`,
    NULL AS `EXTERNAL_ID`,
    t.TABLE_ROWS AS `ROW_COUNT`
FROM information_schema.TABLES AS t
WHERE t.TABLE_SCHEMA = '{@CUSTOM_PARAMETER_DATABASE_NAME}'
    AND t.TABLE_TYPE = 'BASE TABLE'
