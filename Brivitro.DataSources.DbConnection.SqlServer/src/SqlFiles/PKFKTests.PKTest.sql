-- OK when the object has rows and no key is NULL or repeated; UNKNOWN for an empty object.
SELECT
    CASE WHEN r.row_count > 0 THEN 'OK' ELSE 'FAIL' END AS NON_EMPTY_TEST,
    CASE WHEN r.null_rows_count = 0 THEN 'OK' ELSE 'FAIL' END AS NOT_NULL_TEST,
    CASE WHEN d.non_unique_rows_count = 0 THEN 'OK' ELSE 'FAIL' END AS UNIQUE_TEST,
    r.row_count AS ROW_COUNT,
    r.null_rows_count AS NULL_ROWS_COUNT,
    d.non_unique_rows_count AS NON_UNIQUE_ROWS_COUNT,
    CASE
        WHEN r.null_rows_count > 0 OR d.non_unique_rows_count > 0 THEN 'FAIL'
        WHEN r.row_count = 0 THEN 'UNKNOWN'
        ELSE 'OK'
    END AS PK_TEST
FROM (
    SELECT COUNT_BIG(*) AS row_count, COUNT_BIG(CASE WHEN {@CUSTOM_PARAMETER_NULLS} THEN 1 END) AS null_rows_count
    FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
) AS r
CROSS JOIN (
    -- rows whose key (without a null part) stands more than once
    SELECT COALESCE(SUM(g.rows_count), 0) AS non_unique_rows_count
    FROM (
        SELECT COUNT_BIG(*) AS rows_count
        FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
        WHERE NOT ({@CUSTOM_PARAMETER_NULLS})
        GROUP BY {@CUSTOM_PARAMETER_COLUMN_NAMES_GROUP}
        HAVING COUNT_BIG(*) > 1
    ) AS g
) AS d
