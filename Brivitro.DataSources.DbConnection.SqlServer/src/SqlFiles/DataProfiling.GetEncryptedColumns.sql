-- Columns under Always Encrypted
SELECT [name]
FROM [sys].[columns]
WHERE [object_id] = OBJECT_ID(N'{@CUSTOM_PARAMETER_OBJECT_NAME}') AND [encryption_type] IS NOT NULL
