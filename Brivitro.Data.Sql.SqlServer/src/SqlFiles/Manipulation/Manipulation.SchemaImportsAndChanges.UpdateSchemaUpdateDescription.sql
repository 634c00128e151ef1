-- Saves a comment on an import with its author; the time it is saved at is handed back in @description_date.
SET @description_date = GETDATE();

UPDATE [schema_updates]
SET [description] = @description,
    [description_by] = @description_by,
    [description_date] = @description_date,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [update_id] = @id;
