SELECT date_values.value, COUNT(*) AS count
FROM (
    SELECT YEAR({@CUSTOM_PARAMETER_FIELD_NAME}) AS value
    FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
    WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
) AS date_values
GROUP BY date_values.value
ORDER BY date_values.value
