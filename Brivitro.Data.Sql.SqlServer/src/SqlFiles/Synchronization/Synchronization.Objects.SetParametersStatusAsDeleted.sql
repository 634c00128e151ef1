-- Marks deleted by this update the parameters of the deleted object (those not deleted yet).
UPDATE [parameters]
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = COALESCE(@server_time, GETDATE())
WHERE [procedure_id] = @object_id
    AND ISNULL([status], '') <> 'D';
