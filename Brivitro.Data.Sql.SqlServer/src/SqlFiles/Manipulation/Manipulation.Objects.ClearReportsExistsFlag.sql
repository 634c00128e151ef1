-- Marks every report of the documentation as not found in the source, before an import marks again those it finds.
UPDATE [reports]
SET [exists_in_dbms] = 0,
    [modified_by] = @modified_by
WHERE [database_id] = @database_id;
