-- Empty external ids of the columns of the documentation's reports become NULL, so that the name and path are used for
-- them instead ('' also equals an id of spaces only).
UPDATE c
SET [external_id] = NULL
FROM [columns] c
INNER JOIN [reports] r ON c.[report_id] = r.[report_id]
WHERE r.[database_id] = @database_id
    AND c.[external_id] = '';
