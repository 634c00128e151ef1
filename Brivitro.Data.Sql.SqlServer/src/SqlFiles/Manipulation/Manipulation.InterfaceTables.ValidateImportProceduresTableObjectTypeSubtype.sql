-- Checks the subtype of the procedures of one type (@object_type) of the database in import_procedures: when given, it
-- must be one of that type's subtypes. Each problem adds its message to the row's error_message (a JSON array of texts)
-- and marks the row failed (error_failed), so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The object_subtype ''' + t.[object_subtype] + N''' is not supported for the object_type ''' + t.[object_type] + N'''.'),
    [error_failed] = 1
FROM [import_procedures] t
WHERE t.[database_name] = @database_name
    AND t.[object_type] = @object_type
    AND t.[object_subtype] IS NOT NULL
    AND t.[object_subtype] NOT IN ({@CUSTOM_PARAMETER_OBJECT_SUBTYPES});
