-- Marks in the change log of reports each report whose columns or parameters changed in this import: a report without a
-- change in this update gets an UPDATED one; has_columns_changes and has_parameters_changes are set where its columns or
-- parameters changed. Nothing on a documentation's first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    MERGE [reports_changes]
    USING (
        SELECT r.[report_id], r.[database_id], r.[schema], r.[name], r.[object_type], r.[subtype], r.[external_id],
            CASE WHEN EXISTS (SELECT 1 FROM [columns_changes] cc WHERE cc.[report_id] = r.[report_id] AND cc.[update_id] = @update_id)
                THEN 1 ELSE 0 END AS [has_columns_changes],
            CASE WHEN EXISTS (SELECT 1 FROM [parameters_changes] pc WHERE pc.[report_id] = r.[report_id] AND pc.[update_id] = @update_id)
                THEN 1 ELSE 0 END AS [has_parameters_changes]
        FROM [reports] r
        WHERE EXISTS (SELECT 1 FROM [columns_changes] cc WHERE cc.[report_id] = r.[report_id] AND cc.[update_id] = @update_id)
            OR EXISTS (SELECT 1 FROM [parameters_changes] pc WHERE pc.[report_id] = r.[report_id] AND pc.[update_id] = @update_id)
    ) AS source
    ON [reports_changes].[report_id] = source.[report_id]
        AND [reports_changes].[update_id] = @update_id
    WHEN NOT MATCHED BY TARGET THEN
        INSERT ([update_id], [report_id], [database_id], [schema], [name], [object_type], [subtype], [external_id],
            [operation], [has_columns_changes], [has_parameters_changes], [created_by])
        VALUES (@update_id, source.[report_id], source.[database_id], source.[schema], source.[name], source.[object_type],
            source.[subtype], source.[external_id], 'UPDATED', source.[has_columns_changes], source.[has_parameters_changes],
            @created_by)
    WHEN MATCHED THEN
        UPDATE SET [has_columns_changes] = CASE WHEN source.[has_columns_changes] = 1 THEN 1 ELSE [reports_changes].[has_columns_changes] END,
            [has_parameters_changes] = CASE WHEN source.[has_parameters_changes] = 1 THEN 1 ELSE [reports_changes].[has_parameters_changes] END;
