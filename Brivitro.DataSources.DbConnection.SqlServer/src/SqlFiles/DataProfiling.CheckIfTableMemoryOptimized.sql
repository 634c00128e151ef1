SELECT [is_memory_optimized]
FROM [sys].[tables]
WHERE [object_id] = OBJECT_ID(N'{@CUSTOM_PARAMETER_OBJECT_NAME}')
