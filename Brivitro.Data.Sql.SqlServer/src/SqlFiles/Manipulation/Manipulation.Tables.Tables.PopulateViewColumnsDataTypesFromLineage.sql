-- Columns of the documentation's views that have no data type take the type and length of the column that flows
-- into them (column lineage between two columns).
UPDATE c
SET [datatype] = source_column.[datatype],
    [data_length] = source_column.[data_length]
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
INNER JOIN [data_columns_flows] dcf ON dcf.[outflow_column_id] = c.[column_id] AND dcf.[outflow_column_type] = 'COLUMN'
INNER JOIN [columns] source_column ON source_column.[column_id] = dcf.[inflow_column_id] AND dcf.[inflow_column_type] = 'COLUMN'
WHERE t.[database_id] = @database_id
    AND t.[object_type] = 'VIEW'
    AND NULLIF(c.[datatype], '') IS NULL
    AND NULLIF(source_column.[datatype], '') IS NOT NULL;
