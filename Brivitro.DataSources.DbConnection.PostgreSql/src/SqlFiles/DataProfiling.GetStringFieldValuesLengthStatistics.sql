SELECT
    MIN(field_lengths.length) AS minimum,
    MAX(field_lengths.length) AS maximum,
    AVG(field_lengths.length) AS average,
    STDDEV_SAMP(field_lengths.length) AS standard_deviation,
    VAR_SAMP(field_lengths.length) AS variance
FROM (
    SELECT LENGTH({@CUSTOM_PARAMETER_FIELD_NAME}) AS length
    FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
    WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
) AS field_lengths
