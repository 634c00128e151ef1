-- The ids of the objects of the reports (not deleted) that the custom field (its column is named by the caller) is
-- shown for but that have no value in it.
SELECT [reports].[report_id] AS [Value]
FROM [reports]
WHERE ISNULL([reports].[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[report_visibility] = 1)
    AND ISNULL([reports].[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
