-- Marks deleted by this update the triggers of the deleted object (those not deleted yet).
UPDATE [triggers]
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = COALESCE(@server_time, GETDATE())
WHERE [table_id] = @object_id
    AND ISNULL([status], '') <> 'D';
