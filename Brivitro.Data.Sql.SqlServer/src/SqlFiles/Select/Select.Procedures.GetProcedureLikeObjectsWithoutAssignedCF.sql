-- The ids of the objects of the procedures (not deleted) that the custom field (its column is named by the caller)
-- is shown for but that have no value in it.
SELECT [procedures].[procedure_id] AS [Value]
FROM [procedures]
WHERE ISNULL([procedures].[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[procedure_visibility] = 1)
    AND ISNULL([procedures].[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
