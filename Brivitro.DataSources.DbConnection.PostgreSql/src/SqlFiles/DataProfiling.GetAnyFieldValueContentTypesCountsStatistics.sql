-- NULL, DISTINCT (different values) and NON DISTINCT (the other non-null rows).
SELECT content_types.type,
    CASE content_types.type
        WHEN 'NULL' THEN counts.nulls
        WHEN 'DISTINCT' THEN counts.distincts
        ELSE counts.non_nulls - counts.distincts
    END AS count
FROM (
    SELECT
        COUNT(*) - COUNT(field_values.value) AS nulls,
        COUNT(DISTINCT field_values.value) AS distincts,
        COUNT(field_values.value) AS non_nulls
    FROM (
        SELECT CAST({@CUSTOM_PARAMETER_FIELD_NAME} AS TEXT) AS value
        FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
        WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
    ) AS field_values
) AS counts
CROSS JOIN (VALUES ('NULL'), ('DISTINCT'), ('NON DISTINCT')) AS content_types (type)
