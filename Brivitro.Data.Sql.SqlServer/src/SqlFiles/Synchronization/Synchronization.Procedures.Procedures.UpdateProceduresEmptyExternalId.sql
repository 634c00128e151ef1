-- Empty external ids of the documentation's procedures become NULL before the staged rows are matched, so that the
-- name and schema are used for them instead ('' also equals an id of spaces only).
UPDATE [procedures]
SET [external_id] = NULL
WHERE [database_id] = @database_id
    AND [external_id] = '';
