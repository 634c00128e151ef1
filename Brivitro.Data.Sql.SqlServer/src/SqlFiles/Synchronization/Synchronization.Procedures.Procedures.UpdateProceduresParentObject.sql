-- Copies the parents found for the staged procedures onto their procedures; a procedure is never its own parent and an
-- unresolved parent (NULL) clears none.
UPDATE p
SET [parent_id] = ip.[parent_id],
    [parent_object_type] = ip.[parent_object_type]
FROM [procedures] p
INNER JOIN [tmp_import_procedures] ip ON p.[procedure_id] = ip.[procedure_id]
WHERE ip.[parent_id] <> p.[procedure_id]
    AND ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id;
