-- Gives the data processes of a processor the processor's new type.
UPDATE [data_processes]
SET [processor_type] = @new_processor_type,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [processor_id] = @processor_id
    AND [processor_type] = @processor_type;
