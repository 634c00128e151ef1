-- Empty external ids of the documentation's tables become NULL before the staged rows are matched, so that they do not
-- match one another by external id and the name is used for them instead ('' also equals an id of spaces only).
UPDATE [tables]
SET [external_id] = NULL
WHERE [database_id] = @database_id
    AND [external_id] = '';
