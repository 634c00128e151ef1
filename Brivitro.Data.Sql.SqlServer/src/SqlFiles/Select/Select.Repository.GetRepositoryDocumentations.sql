-- The documentations of another repository of this server (its name is put into the text as it is).
SELECT [database_id], [name], [title], [type], [class]
FROM [{@CUSTOM_PARAMETER_repository}].[dbo].[databases]
ORDER BY [title];
