-- Descriptions to suggest for the values of the lookup @obj_id: the non-empty text in the searched field (its column
-- is named by the caller) of the same values in other lookups, each pair once. The caller names the values' table, the
-- column of their lookup's id and the lookups' table with its id column, through which the values are read.
SELECT DISTINCT o.[value] AS [name], o.[{@CUSTOM_PARAMETER_FIELD_NAME}] AS [description]
FROM {@CUSTOM_PARAMETER_TABLE_NAME} o
INNER JOIN {@CUSTOM_PARAMETER_JOIN_TABLE_NAME} j ON j.[{@CUSTOM_PARAMETER_JOIN_COLUMN_NAME}] = o.[{@CUSTOM_PARAMETER_OBJECT_ID}]
WHERE o.[{@CUSTOM_PARAMETER_OBJECT_ID}] <> @obj_id
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], N'') <> N''
    AND o.[value] IN (SELECT s.[value] FROM {@CUSTOM_PARAMETER_TABLE_NAME} s WHERE s.[{@CUSTOM_PARAMETER_OBJECT_ID}] = @obj_id)
ORDER BY [name];
