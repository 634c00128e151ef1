WITH counts AS (
    SELECT
        COUNT(*) AS rows_count,
        COUNT(TO_NVARCHAR({@CUSTOM_PARAMETER_FIELD_NAME})) AS values_count,
        COUNT(CASE WHEN TO_NVARCHAR({@CUSTOM_PARAMETER_FIELD_NAME}) = '' THEN 1 END) AS empty_count,
        COUNT(DISTINCT CASE WHEN TO_NVARCHAR({@CUSTOM_PARAMETER_FIELD_NAME}) <> '' THEN TO_NVARCHAR({@CUSTOM_PARAMETER_FIELD_NAME}) END) AS distinct_count
    FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
    WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
)
SELECT 'NULL' AS "type", rows_count - values_count AS "count" FROM counts
UNION ALL
SELECT 'EMPTY', empty_count FROM counts
UNION ALL
SELECT 'DISTINCT', distinct_count FROM counts
UNION ALL
SELECT 'NON DISTINCT', values_count - empty_count - distinct_count FROM counts
