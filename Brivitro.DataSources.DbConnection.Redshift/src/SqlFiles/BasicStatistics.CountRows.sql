-- Row counts of the user tables as the system keeps them
SELECT
    "schema" AS "SCHEMA",
    "table" AS "NAME",
    CAST(NULL AS VARCHAR(128)) AS "EXTERNAL_ID",
    tbl_rows AS "ROW_COUNT"
FROM svv_table_info
WHERE tbl_rows IS NOT NULL
