-- Marks the table found by external id and type in the documentation as found in the source.
UPDATE [tables]
SET [exists_in_dbms] = 1,
    [modified_by] = @modified_by
WHERE [database_id] = @database_id
    AND [object_type] = @object_type
    AND [external_id] = @external_id;
