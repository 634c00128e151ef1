-- Records how a step of an import ended: its status, the number of objects it handled and its message.
UPDATE [schema_update_steps]
SET [status] = @status,
    [objects_count] = @objects_count,
    [message] = @message,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [step_id] = @step_id;
