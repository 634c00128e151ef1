SELECT
    MIN(field_lengths.field_length) AS minimum,
    MAX(field_lengths.field_length) AS maximum,
    AVG(field_lengths.field_length) AS average,
    STDDEV_SAMP(field_lengths.field_length) AS standard_deviation,
    VAR_SAMP(field_lengths.field_length) AS variance
FROM (
    SELECT CHAR_LENGTH(CAST({@CUSTOM_PARAMETER_FIELD_NAME} AS CHAR)) AS field_length
    FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
    WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
) AS field_lengths
