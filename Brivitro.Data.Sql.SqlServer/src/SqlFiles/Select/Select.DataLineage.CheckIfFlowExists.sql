-- Whether a process has a data flow of the given direction to the given object.
SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [data_flows] df
        WHERE df.[process_id] = @process_id
            AND df.[direction] = @direction
            AND df.[object_type] = @object_type
            AND df.[object_id] = @object_id)
    THEN 1 ELSE 0 END AS bit) AS [flow_exists];
