-- The most frequent profiled values (up to ten) of the column of each lookup detail, for the steward to see.
UPDATE d
SET [top_values] = (
        SELECT STRING_AGG(v.[value], ', ') WITHIN GROUP (ORDER BY v.[row_count] DESC)
        FROM (
            SELECT TOP (10) cv.[value], cv.[row_count]
            FROM [column_values] cv
            WHERE cv.[column_id] = d.[column_id]
            ORDER BY cv.[row_count] DESC
        ) v
    ),
    [last_modification_date] = GETDATE(),
    [modified_by] = SUSER_SNAME()
FROM [suggestions_lookups_details] d;
