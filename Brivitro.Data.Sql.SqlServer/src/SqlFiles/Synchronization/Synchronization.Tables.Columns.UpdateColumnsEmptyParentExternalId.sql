-- Empty parent external ids of the documentation's columns become NULL, so that parents are then found by path.
UPDATE c
SET [parent_external_id] = NULL
FROM [columns] c
INNER JOIN [tables] t ON c.[table_id] = t.[table_id]
WHERE t.[database_id] = @database_id
    AND c.[parent_external_id] = '';
