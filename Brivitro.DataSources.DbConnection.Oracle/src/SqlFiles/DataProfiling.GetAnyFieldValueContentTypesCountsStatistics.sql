WITH counts AS (
    SELECT
        COUNT(*) AS rows_count,
        COUNT({@CUSTOM_PARAMETER_FIELD_NAME}) AS values_count,
        COUNT(DISTINCT {@CUSTOM_PARAMETER_FIELD_NAME}) AS distinct_count
    FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
    WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
)
SELECT 'NULL' AS "type", rows_count - values_count AS "count" FROM counts
UNION ALL
SELECT 'DISTINCT', distinct_count FROM counts
UNION ALL
SELECT 'NON DISTINCT', values_count - distinct_count FROM counts
