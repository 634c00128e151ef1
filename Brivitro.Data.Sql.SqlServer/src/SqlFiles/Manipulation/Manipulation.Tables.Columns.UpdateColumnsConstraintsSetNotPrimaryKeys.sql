-- Marks as not primary key columns the columns of the documentation's tables that stand in no active primary key.
UPDATE c
SET [primary_key] = '0',
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
WHERE t.[database_id] = @database_id
    AND ISNULL(c.[primary_key], '0') <> '0'
    AND NOT EXISTS (
        SELECT 1
        FROM [unique_constraints_columns] ucc
        INNER JOIN [unique_constraints] uc ON uc.[unique_constraint_id] = ucc.[unique_constraint_id]
        WHERE ucc.[column_id] = c.[column_id]
            AND uc.[primary_key] = 1
            AND ISNULL(uc.[status], 'A') <> 'D');
