-- NULL, DISTINCT (different values) and NON DISTINCT (the other non-null rows).
SELECT content_types.type,
    CASE content_types.type
        WHEN 'NULL' THEN counts.nulls
        WHEN 'DISTINCT' THEN counts.distincts
        ELSE counts.non_nulls - counts.distincts
    END AS count
FROM (
    SELECT
        COUNT(*) - COUNT({@CUSTOM_PARAMETER_FIELD_NAME}) AS nulls,
        COUNT(DISTINCT {@CUSTOM_PARAMETER_FIELD_NAME}) AS distincts,
        COUNT({@CUSTOM_PARAMETER_FIELD_NAME}) AS non_nulls
    FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
    WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
) AS counts
CROSS JOIN (SELECT 'NULL' AS type UNION ALL SELECT 'DISTINCT' UNION ALL SELECT 'NON DISTINCT') AS content_types
