-- Empty parent external ids of the columns of the documentation's reports become NULL, so that such columns are linked
-- to their parents by path (UpdateColumnsParentId).
UPDATE c
SET [parent_external_id] = NULL
FROM [columns] c
INNER JOIN [reports] r ON c.[report_id] = r.[report_id]
WHERE r.[database_id] = @database_id
    AND c.[parent_external_id] = '';
