-- How many data flows of the given direction a process has.
SELECT COUNT(*)
FROM [data_flows] df
WHERE df.[process_id] = @process_id
    AND df.[direction] = @direction;
