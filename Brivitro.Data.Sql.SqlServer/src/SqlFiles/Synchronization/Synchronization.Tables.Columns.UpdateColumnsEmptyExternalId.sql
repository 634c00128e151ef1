-- Empty external ids of the documentation's columns become NULL, so that the later steps match those columns by name.
UPDATE c
SET [external_id] = NULL
FROM [columns] c
INNER JOIN [tables] t ON c.[table_id] = t.[table_id]
WHERE t.[database_id] = @database_id
    AND c.[external_id] = '';
