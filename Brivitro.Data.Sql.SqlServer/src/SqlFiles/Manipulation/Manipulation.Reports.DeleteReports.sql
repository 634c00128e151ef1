-- Deletes the given reports (those of the report kinds) with their columns, parameters, usage and viewers, and their
-- links to domains and areas (kept under the reports' type).
DECLARE @ids TABLE ([report_id] INT PRIMARY KEY);

INSERT INTO @ids ([report_id])
SELECT r.[report_id]
FROM [reports] r
WHERE r.[report_id] IN ({@CUSTOM_PARAMETER_IDS})
    AND r.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES});

DELETE FROM [columns] WHERE [report_id] IN (SELECT i.[report_id] FROM @ids i);
DELETE FROM [parameters] WHERE [report_id] IN (SELECT i.[report_id] FROM @ids i);
DELETE FROM [reports_usage_metrics] WHERE [report_id] IN (SELECT i.[report_id] FROM @ids i);
DELETE FROM [reports_viewers] WHERE [report_id] IN (SELECT i.[report_id] FROM @ids i);
DELETE FROM [area_links] WHERE [object_type] = @object_type AND [object_id] IN (SELECT i.[report_id] FROM @ids i);
DELETE FROM [domain_links] WHERE [object_type] = @object_type AND [object_id] IN (SELECT i.[report_id] FROM @ids i);
DELETE FROM [reports] WHERE [report_id] IN (SELECT i.[report_id] FROM @ids i);
