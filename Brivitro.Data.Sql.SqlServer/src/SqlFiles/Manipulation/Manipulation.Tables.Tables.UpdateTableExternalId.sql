-- Sets a table's external id.
UPDATE [tables]
SET [external_id] = @external_id
WHERE [table_id] = @table_id;
