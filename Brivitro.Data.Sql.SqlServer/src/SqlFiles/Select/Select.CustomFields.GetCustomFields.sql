-- The custom fields with their classes; the fields of the classifications are left to the caller's UNION part, which
-- adds them marked classificator_cf = 1 with the same columns in the same order. The caller may limit the count
-- (with an order), and leave out given fields.
SELECT {@CUSTOM_PARAMETER_CUSTOM_FIELDS_LIMIT} [custom_fields].*
FROM (
    SELECT [cf].[custom_field_id],
        [cf].[ordinal_position],
        [cf].[field_name],
        [cf].[title],
        [cf].[code],
        [cf].[description],
        [cf].[table_visibility],
        [cf].[procedure_visibility],
        [cf].[column_visibility],
        [cf].[relation_visibility],
        [cf].[key_visibility],
        [cf].[trigger_visibility],
        [cf].[parameter_visibility],
        [cf].[documentation_visibility],
        [cf].[term_visibility],
        [cf].[lookup_visibility],
        [cf].[lookup_value_visibility],
        [cf].[report_visibility],
        [cf].[domain_visibility],
        [cf].[column_lineage_visibility],
        [cf].[area_visibility],
        [cf].[type],
        [cf].[definition],
        [cf].[format],
        0 AS [classificator_cf],
        [cf].[custom_field_class_id],
        [cfc].[name] AS [custom_field_class_name],
        [cf].[pinned],
        [cf].[is_overriding_normal_field]
    FROM [custom_fields] AS [cf]
    LEFT JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
    WHERE NOT EXISTS (SELECT 1 FROM [classificators] AS [clas]
        WHERE [cf].[custom_field_id] IN ([clas].[custom_field_1_id], [clas].[custom_field_2_id], [clas].[custom_field_3_id],
            [clas].[custom_field_4_id], [clas].[custom_field_5_id]))
    {@CUSTOM_PARAMETER_UNION}
) AS [custom_fields]
{@CUSTOM_PARAMETER_CLASSIFICATOR_CUSTOM_FIELDS_CONDITION}
{@CUSTOM_PARAMETER_ORDER_BY};
