-- Saves a documentation's flag whether the SQL of its objects is parsed.
UPDATE [databases]
SET [parse_sql] = @parse_sql,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
