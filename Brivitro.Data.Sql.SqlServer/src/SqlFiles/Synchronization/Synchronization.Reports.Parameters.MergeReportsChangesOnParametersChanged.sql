-- Marks in the change log of reports each report whose parameters were added, changed or deleted by this import:
-- a report without a change in this update gets an UPDATED one, a report with one gets has_parameters_changes.
-- Nothing on a documentation's first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    MERGE [reports_changes]
    USING (
        SELECT DISTINCT r.[report_id], r.[object_type], r.[name], r.[schema], r.[external_id]
        FROM [reports] r
        WHERE r.[database_id] = @database_id
            AND (EXISTS (SELECT 1 FROM [tmp_import_parameters] ipar
                    WHERE ipar.[report_id] = r.[report_id] AND ipar.[update_id] = @update_id AND ipar.[database_id] = @database_id
                        AND (ipar.[sct_inserted] = 1 OR ipar.[sct_updated] = 1))
                OR (r.[update_id] = @update_id AND EXISTS (SELECT 1 FROM [parameters] par
                    WHERE par.[report_id] = r.[report_id] AND par.[update_id] = @update_id AND par.[status] = 'D')))
    ) AS source
    ON [reports_changes].[report_id] = source.[report_id]
        AND [reports_changes].[update_id] = @update_id
    WHEN NOT MATCHED BY TARGET THEN
        INSERT ([update_id], [report_id], [database_id], [schema], [name], [object_type], [external_id], [operation],
            [has_parameters_changes])
        VALUES (@update_id, source.[report_id], @database_id, source.[schema], source.[name], source.[object_type],
            source.[external_id], 'UPDATED', 1)
    WHEN MATCHED THEN
        UPDATE SET [has_parameters_changes] = 1;
