-- Sets the name and title of the lookup @lookup_id.
UPDATE [lookups]
SET [name] = @name,
    [title] = @title,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [lookup_id] = @lookup_id;
