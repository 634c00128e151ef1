-- Marks in the change log of reports each report whose columns were added, changed or deleted by this import: a report
-- without a change in this update gets an UPDATED one, a report with one gets has_columns_changes. Nothing on a
-- documentation's first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    MERGE [reports_changes]
    USING (
        SELECT DISTINCT r.[report_id], r.[object_type], r.[name], r.[schema], r.[external_id]
        FROM [reports] r
        WHERE r.[database_id] = @database_id
            AND (EXISTS (SELECT 1 FROM [tmp_import_columns] ic
                    WHERE ic.[report_id] = r.[report_id] AND ic.[update_id] = @update_id AND ic.[database_id] = @database_id
                        AND (ic.[sct_inserted] = 1 OR ic.[sct_updated] = 1))
                OR (r.[update_id] = @update_id AND EXISTS (SELECT 1 FROM [columns] c
                    WHERE c.[report_id] = r.[report_id] AND c.[update_id] = @update_id AND c.[status] = 'D')))
    ) AS source
    ON [reports_changes].[report_id] = source.[report_id]
        AND [reports_changes].[update_id] = @update_id
    WHEN NOT MATCHED BY TARGET THEN
        INSERT ([update_id], [report_id], [database_id], [schema], [name], [object_type], [external_id], [operation],
            [has_columns_changes])
        VALUES (@update_id, source.[report_id], @database_id, source.[schema], source.[name], source.[object_type],
            source.[external_id], 'UPDATED', 1)
    WHEN MATCHED THEN
        UPDATE SET [has_columns_changes] = 1;
