-- OK when the object has rows and no key is NULL or repeated; UNKNOWN for an empty object.
SELECT
    CASE WHEN counts.row_count > 0 THEN 'OK' ELSE 'FAIL' END AS `NON_EMPTY_TEST`,
    CASE WHEN counts.null_rows_count = 0 THEN 'OK' ELSE 'FAIL' END AS `NOT_NULL_TEST`,
    CASE WHEN counts.non_unique_rows_count = 0 THEN 'OK' ELSE 'FAIL' END AS `UNIQUE_TEST`,
    counts.row_count AS `ROW_COUNT`,
    counts.null_rows_count AS `NULL_ROWS_COUNT`,
    counts.non_unique_rows_count AS `NON_UNIQUE_ROWS_COUNT`,
    CASE
        WHEN counts.null_rows_count > 0 OR counts.non_unique_rows_count > 0 THEN 'FAIL'
        WHEN counts.row_count = 0 THEN 'UNKNOWN'
        ELSE 'OK'
    END AS `PK_TEST`
FROM (
    SELECT
        (SELECT COUNT(*) FROM {@CUSTOM_PARAMETER_OBJECT_NAME}) AS row_count,
        (SELECT COUNT(*) FROM {@CUSTOM_PARAMETER_OBJECT_NAME} WHERE {@CUSTOM_PARAMETER_OR_NULLS}) AS null_rows_count,
        (SELECT COALESCE(SUM(key_groups.rows_count), 0)
         FROM (
            SELECT COUNT(*) AS rows_count
            FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
            WHERE NOT ({@CUSTOM_PARAMETER_OR_NULLS})
            GROUP BY {@CUSTOM_PARAMETER_COLUMN_NAMES}
            HAVING COUNT(*) > 1
         ) AS key_groups) AS non_unique_rows_count
) AS counts
