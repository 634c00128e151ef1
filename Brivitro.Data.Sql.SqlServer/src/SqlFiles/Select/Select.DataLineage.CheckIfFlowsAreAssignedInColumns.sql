-- Whether any column data flow goes from or to one of the given data flows.
SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [data_columns_flows] cf
        WHERE cf.[inflow_id] IN ({@CUSTOM_PARAMETER_IDS})
            OR cf.[outflow_id] IN ({@CUSTOM_PARAMETER_IDS}))
    THEN 1 ELSE 0 END AS bit) AS [are_in_columns];
