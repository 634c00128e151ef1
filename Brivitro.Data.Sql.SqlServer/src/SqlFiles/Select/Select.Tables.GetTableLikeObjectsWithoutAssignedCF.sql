-- The ids of the objects of the tables (not deleted) that the custom field (its column is named by the caller) is
-- shown for but that have no value in it.
SELECT [tables].[table_id] AS [Value]
FROM [tables]
WHERE ISNULL([tables].[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[table_visibility] = 1)
    AND ISNULL([tables].[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
