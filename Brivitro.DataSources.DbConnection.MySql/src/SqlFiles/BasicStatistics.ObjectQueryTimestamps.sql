-- information_schema keeps only the time of a table's last change (not for every engine); it counts no queries.
SELECT
    t.TABLE_SCHEMA AS `SCHEMA`,
    t.TABLE_NAME AS `NAME`,
    NULL AS `EXTERNAL_ID`,
    NULL AS `LAST_QUERY_DATE_TIME`,
    NULL AS `NUMBER_OF_USER_QUERIES`,
    t.UPDATE_TIME AS `LAST_USER_UPDATE`,
    NULL AS `NUMBER_OF_USER_UPDATE`,
    NULL AS `LAST_LOAD_TIME`
FROM information_schema.TABLES AS t
WHERE t.TABLE_SCHEMA = '{@CUSTOM_PARAMETER_DATABASE_NAME}'
    AND t.TABLE_TYPE = 'BASE TABLE'
