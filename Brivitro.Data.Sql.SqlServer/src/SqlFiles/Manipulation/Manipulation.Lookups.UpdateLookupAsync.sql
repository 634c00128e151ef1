-- Renames the lookup @lookup_id (its name and title).
UPDATE [lookups]
SET [name] = @name,
    [title] = @title,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [lookup_id] = @lookup_id;
