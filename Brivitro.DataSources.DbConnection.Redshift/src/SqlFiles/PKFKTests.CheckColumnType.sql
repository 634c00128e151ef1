SELECT data_type
FROM information_schema.columns
WHERE table_schema = '{@CUSTOM_PARAMETER_TABLE_SCHEMA}' AND table_name = '{@CUSTOM_PARAMETER_TABLE_NAME}' AND column_name = '{@CUSTOM_PARAMETER_COLUMN_NAME}'
