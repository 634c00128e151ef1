-- Marks deleted by this update the columns of the deleted object (those not deleted yet).
UPDATE [columns]
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = COALESCE(@server_time, GETDATE())
WHERE [report_id] = @object_id
    AND ISNULL([status], '') <> 'D';
