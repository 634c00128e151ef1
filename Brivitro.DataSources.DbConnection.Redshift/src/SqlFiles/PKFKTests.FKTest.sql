-- Foreign keys without a NULL part (distinct values and rows) with and without a matching key; UNKNOWN when there are none.
SELECT
    CASE WHEN f.rows_count > 0 THEN 'OK' ELSE 'FAIL' END AS FOREIGN_TABLE_NON_EMPTY_TEST,
    CASE WHEN o.keys_count = 0 THEN 'OK' ELSE 'FAIL' END AS REFERENTIAL_INTEGRITY_TEST,
    m.keys_count + o.keys_count AS FOREIGN_KEYS,
    f.rows_count AS FOREIGN_TABLE_ROWS_COUNT,
    m.keys_count AS MATCHING_FOREIGN_KEYS,
    m.rows_count AS MATCHING_FKEY_ROWS_COUNT,
    f.null_rows_count AS NULL_FOREIGN_ROWS_COUNT,
    o.keys_count AS ORPHANED_FOREIGN_KEYS,
    o.rows_count AS ORPHANED_FKEY_ROWS_COUNT,
    CASE
        WHEN o.keys_count > 0 THEN 'FAIL'
        WHEN m.keys_count = 0 THEN 'UNKNOWN'
        ELSE 'OK'
    END AS FK_TEST
FROM (
    SELECT COUNT(*) AS rows_count, COUNT(CASE WHEN {@CUSTOM_PARAMETER_NULLS} THEN 1 END) AS null_rows_count
    FROM {@CUSTOM_PARAMETER_FK_OBJECT_NAME}
) AS f
CROSS JOIN (
    SELECT COUNT(*) AS keys_count, COALESCE(SUM(k.rows_count), 0) AS rows_count
    FROM (
        SELECT COUNT(*) AS rows_count
        FROM {@CUSTOM_PARAMETER_FK_OBJECT_NAME} AS "fk"
        WHERE NOT ({@CUSTOM_PARAMETER_NULLS})
            AND EXISTS (SELECT 1 FROM {@CUSTOM_PARAMETER_PK_OBJECT_NAME} AS "pk" WHERE {@CUSTOM_PARAMETER_JOIN})
        GROUP BY {@CUSTOM_PARAMETER_FK_COLUMN_NAMES_ALIAS}
    ) AS k
) AS m
CROSS JOIN (
    SELECT COUNT(*) AS keys_count, COALESCE(SUM(k.rows_count), 0) AS rows_count
    FROM (
        SELECT COUNT(*) AS rows_count
        FROM {@CUSTOM_PARAMETER_FK_OBJECT_NAME} AS "fk"
        WHERE NOT ({@CUSTOM_PARAMETER_NULLS})
            AND NOT EXISTS (SELECT 1 FROM {@CUSTOM_PARAMETER_PK_OBJECT_NAME} AS "pk" WHERE {@CUSTOM_PARAMETER_JOIN})
        GROUP BY {@CUSTOM_PARAMETER_FK_COLUMN_NAMES_ALIAS}
    ) AS k
) AS o
