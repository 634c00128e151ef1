-- Whether a documentation reads its source through a custom connector.
SELECT [is_custom_connector]
FROM [databases]
WHERE [database_id] = @database_id;
