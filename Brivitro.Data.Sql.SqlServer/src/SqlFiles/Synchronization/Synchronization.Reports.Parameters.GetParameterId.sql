-- The id of a report's parameter by its name.
SELECT TOP (1) par.[parameter_id]
FROM [parameters] par
WHERE par.[report_id] = @report_id
    AND par.[name] = @name
ORDER BY par.[parameter_id];
