-- Removes the row-count statistics kept for a table.
DELETE FROM [tables_stats] WHERE [table_id] = @tableId;
