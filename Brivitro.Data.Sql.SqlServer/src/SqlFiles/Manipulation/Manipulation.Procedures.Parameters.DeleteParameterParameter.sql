-- Deletes a parameter row (its custom field values and lineage are deleted with it).
DELETE FROM [parameters]
WHERE [parameter_id] = @object_id;
