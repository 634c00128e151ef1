-- Sets the external id of the table's column of the given name.
UPDATE [columns]
SET [external_id] = @external_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_id] = @table_id
    AND [name] = @name;
