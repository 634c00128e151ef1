-- Counts the objects of the documentation set to be ignored with this external id and type.
SELECT COUNT(*)
FROM [ignored_objects] io
WHERE io.[database_id] = @database_id
    AND io.[object_type] = @object_type
    AND io.[external_id] = @external_id;
