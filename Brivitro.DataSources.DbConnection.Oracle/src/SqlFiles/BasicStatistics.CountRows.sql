-- Row counts from the optimizer statistics of the tables the user can see
SELECT
    OWNER AS "SCHEMA",
    TABLE_NAME AS "NAME",
    CAST(NULL AS VARCHAR2(128)) AS "EXTERNAL_ID",
    NUM_ROWS AS "ROW_COUNT"
FROM ALL_TABLES
WHERE NUM_ROWS IS NOT NULL
