-- NULL, EMPTY (''), DISTINCT (different non-empty values) and NON DISTINCT (the other non-empty rows).
SELECT content_types.type,
    CASE content_types.type
        WHEN 'NULL' THEN counts.nulls
        WHEN 'EMPTY' THEN counts.empties
        WHEN 'DISTINCT' THEN counts.distincts
        ELSE counts.non_empties - counts.distincts
    END AS count
FROM (
    SELECT
        COUNT(*) - COUNT(field_values.value) AS nulls,
        COUNT(CASE WHEN field_values.value = '' THEN 1 END) AS empties,
        COUNT(DISTINCT NULLIF(field_values.value, '')) AS distincts,
        COUNT(NULLIF(field_values.value, '')) AS non_empties
    FROM (
        SELECT {@CUSTOM_PARAMETER_FIELD_NAME} AS value
        FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
        WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
    ) AS field_values
) AS counts
CROSS JOIN (VALUES ('NULL'), ('EMPTY'), ('DISTINCT'), ('NON DISTINCT')) AS content_types (type)
