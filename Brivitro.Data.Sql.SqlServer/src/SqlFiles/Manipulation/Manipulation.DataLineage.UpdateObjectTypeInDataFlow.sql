-- Gives the data flows that reach an object the object's new type.
UPDATE [data_flows]
SET [object_type] = @new_object_type,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [object_id] = @object_id
    AND [object_type] = @object_type;
