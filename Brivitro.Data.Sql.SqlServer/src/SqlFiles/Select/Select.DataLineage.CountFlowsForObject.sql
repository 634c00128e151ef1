-- How many data flows the processes of a processor (by id and type) have.
SELECT COUNT(*)
FROM [data_flows] df
INNER JOIN [data_processes] dp ON dp.[process_id] = df.[process_id]
WHERE dp.[processor_id] = @processor_id
    AND dp.[processor_type] = @processor_type;
