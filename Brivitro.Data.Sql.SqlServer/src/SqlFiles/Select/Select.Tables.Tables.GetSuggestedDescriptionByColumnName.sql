-- Suggestions for the elements of one object (@obj_id, the id in column {OBJECT_ID} of table {TABLE_NAME}): the
-- values of field {FIELD_NAME} that elements of the same name have in the other objects (of table
-- {JOIN_TABLE_NAME}, joined on {JOIN_COLUMN_NAME}), leaving deleted elements and objects out.
SELECT DISTINCT [other].[name],
    CAST([other].[{@CUSTOM_PARAMETER_FIELD_NAME}] AS nvarchar(max)) AS [description]
FROM {@CUSTOM_PARAMETER_TABLE_NAME} [other]
    INNER JOIN {@CUSTOM_PARAMETER_JOIN_TABLE_NAME} [other_object] ON [other_object].[{@CUSTOM_PARAMETER_JOIN_COLUMN_NAME}] = [other].[{@CUSTOM_PARAMETER_OBJECT_ID}]
WHERE [other].[{@CUSTOM_PARAMETER_OBJECT_ID}] <> @obj_id
    AND ISNULL([other].[status], 'A') <> 'D'
    AND ISNULL([other_object].[status], 'A') <> 'D'
    AND ISNULL(CAST([other].[{@CUSTOM_PARAMETER_FIELD_NAME}] AS nvarchar(max)), '') <> ''
    AND [other].[name] IN (
        SELECT [current].[name]
        FROM {@CUSTOM_PARAMETER_TABLE_NAME} [current]
        WHERE [current].[{@CUSTOM_PARAMETER_OBJECT_ID}] = @obj_id)
ORDER BY [other].[name]
