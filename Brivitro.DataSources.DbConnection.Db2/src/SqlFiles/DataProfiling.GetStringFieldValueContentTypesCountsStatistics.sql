WITH counts AS (
    SELECT
        COUNT_BIG(*) AS rows_count,
        COUNT_BIG({@CUSTOM_PARAMETER_FIELD_NAME}) AS values_count,
        COUNT_BIG(CASE WHEN {@CUSTOM_PARAMETER_FIELD_NAME} = '' THEN 1 END) AS empty_count,
        COUNT_BIG(DISTINCT CASE WHEN {@CUSTOM_PARAMETER_FIELD_NAME} <> '' THEN {@CUSTOM_PARAMETER_FIELD_NAME} END) AS distinct_count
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
