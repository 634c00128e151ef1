-- Saves a linked source's name.
UPDATE [linked_sources]
SET [name] = @name,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [linked_source_id] = @linked_source_id;
