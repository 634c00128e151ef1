SELECT columns.data_type
FROM information_schema.columns AS columns
WHERE columns.table_schema = E'{@CUSTOM_PARAMETER_TABLE_SCHEMA}'
    AND columns.table_name = E'{@CUSTOM_PARAMETER_TABLE_NAME}'
    AND columns.column_name = E'{@CUSTOM_PARAMETER_COLUMN_NAME}'
