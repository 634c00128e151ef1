-- Names a documentation described by hand after its id (MANUAL followed by the id).
UPDATE [databases]
SET [name] = 'MANUAL' + CAST([database_id] AS NVARCHAR(20)),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
