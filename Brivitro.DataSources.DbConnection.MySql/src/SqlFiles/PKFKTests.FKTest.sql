-- Non-NULL foreign keys (distinct values and rows) with and without a matching key in the referenced object.
SELECT
    CASE WHEN counts.foreign_table_rows_count > 0 THEN 'OK' ELSE 'FAIL' END AS `FOREIGN_TABLE_NON_EMPTY_TEST`,
    CASE WHEN counts.orphaned_fkey_rows_count = 0 THEN 'OK' ELSE 'FAIL' END AS `REFERENTIAL_INTEGRITY_TEST`,
    counts.foreign_keys AS `FOREIGN_KEYS`,
    counts.foreign_table_rows_count AS `FOREIGN_TABLE_ROWS_COUNT`,
    counts.matching_foreign_keys AS `MATCHING_FOREIGN_KEYS`,
    counts.matching_fkey_rows_count AS `MATCHING_FKEY_ROWS_COUNT`,
    counts.null_foreign_rows_count AS `NULL_FOREIGN_ROWS_COUNT`,
    counts.foreign_keys - counts.matching_foreign_keys AS `ORPHANED_FOREIGN_KEYS`,
    counts.orphaned_fkey_rows_count AS `ORPHANED_FKEY_ROWS_COUNT`,
    CASE
        WHEN counts.orphaned_fkey_rows_count > 0 THEN 'FAIL'
        WHEN counts.foreign_keys = 0 THEN 'UNKNOWN'
        ELSE 'OK'
    END AS `FK_TEST`
FROM (
    SELECT
        (SELECT COUNT(*) FROM {@CUSTOM_PARAMETER_FK_OBJECT_NAME}) AS foreign_table_rows_count,
        (SELECT COUNT(*) FROM {@CUSTOM_PARAMETER_FK_OBJECT_NAME} WHERE {@CUSTOM_PARAMETER_NULLS}) AS null_foreign_rows_count,
        COUNT(*) AS foreign_keys,
        COUNT(CASE WHEN key_groups.matching = 1 THEN 1 END) AS matching_foreign_keys,
        COALESCE(SUM(CASE WHEN key_groups.matching = 1 THEN key_groups.rows_count ELSE 0 END), 0) AS matching_fkey_rows_count,
        COALESCE(SUM(CASE WHEN key_groups.matching = 1 THEN 0 ELSE key_groups.rows_count END), 0) AS orphaned_fkey_rows_count
    FROM (
        SELECT
            fk.rows_count,
            EXISTS (SELECT 1 FROM {@CUSTOM_PARAMETER_PK_OBJECT_NAME} AS pk WHERE {@CUSTOM_PARAMETER_JOIN}) AS matching
        FROM (
            SELECT {@CUSTOM_PARAMETER_FK_COLUMN_NAMES_ALIAS}, COUNT(*) AS rows_count
            FROM {@CUSTOM_PARAMETER_FK_OBJECT_NAME} AS fk
            WHERE NOT ({@CUSTOM_PARAMETER_NULLS})
            GROUP BY {@CUSTOM_PARAMETER_FK_COLUMN_NAMES_ALIAS}
        ) AS fk
    ) AS key_groups
) AS counts
