-- The id of a procedure's parameter by its name.
SELECT TOP (1) par.[parameter_id]
FROM [parameters] par
WHERE par.[procedure_id] = @procedure_id
    AND par.[name] = @name
ORDER BY par.[parameter_id];
