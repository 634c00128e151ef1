-- Marks deleted by this update the relations, on either side, of the deleted object (those not deleted yet).
UPDATE [tables_relations]
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = COALESCE(@server_time, GETDATE())
WHERE ([pk_table_id] = @object_id OR [fk_table_id] = @object_id)
    AND ISNULL([status], '') <> 'D';
