-- Builds the lineage of the views of a documentation from their dependencies: each view (not deleted) that uses tables or
-- views documented in the same documentation gets a process of its own (kept when it has one), an inflow from each such
-- object and an outflow to the view itself; flows that exist already are kept.
DECLARE @views TABLE ([table_id] int PRIMARY KEY, [process_id] int NULL);

INSERT INTO @views ([table_id])
SELECT DISTINCT v.[table_id]
FROM [tables] v
INNER JOIN [databases] d ON d.[database_id] = v.[database_id]
INNER JOIN [dependencies] dep ON dep.[referencing_name] = v.[name]
    AND ISNULL(dep.[referencing_schema], '') = ISNULL(v.[schema], '')
    AND (dep.[referencing_database] IS NULL OR dep.[referencing_database] = d.[name])
INNER JOIN [tables] u ON u.[database_id] = v.[database_id]
    AND u.[name] = dep.[referenced_name]
    AND ISNULL(u.[schema], '') = ISNULL(dep.[referenced_schema], '')
    AND u.[table_id] <> v.[table_id]
WHERE v.[database_id] = @database_id
    AND v.[object_type] = 'VIEW'
    AND ISNULL(v.[status], 'A') <> 'D'
    AND ISNULL(u.[status], 'A') <> 'D'
    AND ISNULL(dep.[status], 'A') <> 'D'
    AND (dep.[referenced_database] IS NULL OR dep.[referenced_database] = d.[name]);

INSERT INTO [data_processes] ([name], [processor_type], [processor_id], [source], [lineage_source], [status], [block_edit],
    [created_by], [modified_by])
SELECT 'Default process', 'VIEW', v.[table_id], 'DATABASE', 'INSIDE_DATABASE', 'A', 0, SYSTEM_USER, SYSTEM_USER
FROM @views v
WHERE NOT EXISTS (SELECT 1 FROM [data_processes] dp
    WHERE dp.[processor_id] = v.[table_id] AND dp.[processor_type] = 'VIEW' AND dp.[lineage_source] = 'INSIDE_DATABASE');

UPDATE v
SET [process_id] = (SELECT MIN(dp.[process_id]) FROM [data_processes] dp
    WHERE dp.[processor_id] = v.[table_id] AND dp.[processor_type] = 'VIEW' AND dp.[lineage_source] = 'INSIDE_DATABASE')
FROM @views v;

INSERT INTO [data_flows] ([process_id], [direction], [object_type], [object_id], [source], [lineage_source], [status],
    [created_by], [modified_by])
SELECT DISTINCT v.[process_id], 'IN', u.[object_type], u.[table_id], 'DATABASE', 'INSIDE_DATABASE', 'A', SYSTEM_USER, SYSTEM_USER
FROM @views v
INNER JOIN [tables] t ON t.[table_id] = v.[table_id]
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
INNER JOIN [dependencies] dep ON dep.[referencing_name] = t.[name]
    AND ISNULL(dep.[referencing_schema], '') = ISNULL(t.[schema], '')
    AND (dep.[referencing_database] IS NULL OR dep.[referencing_database] = d.[name])
INNER JOIN [tables] u ON u.[database_id] = t.[database_id]
    AND u.[name] = dep.[referenced_name]
    AND ISNULL(u.[schema], '') = ISNULL(dep.[referenced_schema], '')
    AND u.[table_id] <> t.[table_id]
WHERE ISNULL(u.[status], 'A') <> 'D'
    AND ISNULL(dep.[status], 'A') <> 'D'
    AND (dep.[referenced_database] IS NULL OR dep.[referenced_database] = d.[name])
    AND NOT EXISTS (SELECT 1 FROM [data_flows] df
        WHERE df.[process_id] = v.[process_id] AND df.[direction] = 'IN'
            AND df.[object_type] = u.[object_type] AND df.[object_id] = u.[table_id]);

INSERT INTO [data_flows] ([process_id], [direction], [object_type], [object_id], [source], [lineage_source], [status],
    [created_by], [modified_by])
SELECT v.[process_id], 'OUT', 'VIEW', v.[table_id], 'DATABASE', 'INSIDE_DATABASE', 'A', SYSTEM_USER, SYSTEM_USER
FROM @views v
WHERE NOT EXISTS (SELECT 1 FROM [data_flows] df
    WHERE df.[process_id] = v.[process_id] AND df.[direction] = 'OUT'
        AND df.[object_type] = 'VIEW' AND df.[object_id] = v.[table_id]);
