-- Keeps a row-count statistics row for a table, taken now.
INSERT INTO [tables_stats] ([table_id], [stats_source], [row_count], [stats_row_count_filtered], [stats_datetime],
    [stats_where_filter], [creation_date], [created_by], [last_modification_date], [modified_by])
VALUES (@tableId, @statsSource, @rowCountTotal, @rowCountFiltered, GETDATE(),
    @statWhereFilter, ISNULL(@creationDate, GETDATE()), @created_by, ISNULL(@lastModificationDate, GETDATE()), @modified_by);
