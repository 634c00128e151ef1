-- Saves a documentation's flag whether imports bring automatic lineage.
UPDATE [databases]
SET [import_automatic_lineage] = @import_automatic_lineage,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
