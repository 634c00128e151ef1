-- The changes that imports made, one row a change (an updated object or element, one row each changed attribute, with
-- its old and new value): of tables, columns, relations and their columns, unique constraints and their columns,
-- triggers, procedures, parameters and reports, each under the object (table, procedure or report) it belongs to, the
-- newest import first. Each filter applies when given: the documentation, the object's type and id, the object's name
-- and schema, the imports (a comma separated list of their ids), and an area (or an area below it) or a domain (or an
-- area of it) linked to the object or its documentation.
WITH [changes] AS (
    SELECT tc.[id], 'TABLE' AS [row_type], tc.[update_id], 'T' AS [kind],
        tc.[table_id] AS [object_id], CAST(NULL AS nvarchar(max)) AS [element_name], tc.[operation],
        tca.[attribute], tca.[old_value], tca.[new_value], tc.[description], tc.[description_by], tc.[description_date]
    FROM [tables_changes] tc
    OUTER APPLY (SELECT tcv.[attribute], tcv.[old_value], tcv.[new_value]
        FROM (VALUES ('schema', tc.[before_schema], tc.[schema]),
            ('name', tc.[before_name], tc.[name]),
            ('object_type', tc.[before_object_type], tc.[object_type]),
            ('subtype', tc.[before_subtype], tc.[subtype]),
            ('definition', tc.[before_definition], tc.[definition]),
            ('external_id', tc.[before_external_id], tc.[external_id])
        ) tcv ([attribute], [old_value], [new_value])
        WHERE tc.[operation] = 'UPDATED' AND ISNULL(tcv.[old_value], '') <> ISNULL(tcv.[new_value], '')) tca
    UNION ALL
    SELECT cc.[id], 'COLUMN' AS [row_type], cc.[update_id], CASE WHEN cc.[report_id] IS NULL THEN 'T' ELSE 'R' END AS [kind],
        COALESCE(cc.[table_id], cc.[report_id]) AS [object_id], cc.[column_name] AS [element_name], cc.[operation],
        cca.[attribute], cca.[old_value], cca.[new_value], cc.[description], cc.[description_by], cc.[description_date]
    FROM [columns_changes] cc
    OUTER APPLY (SELECT ccv.[attribute], ccv.[old_value], ccv.[new_value]
        FROM (VALUES ('column_name', cc.[before_column_name], cc.[column_name]),
            ('ordinal_position', CAST(cc.[before_ordinal_position] AS nvarchar(max)), CAST(cc.[ordinal_position] AS nvarchar(max))),
            ('datatype', cc.[before_datatype], cc.[datatype]),
            ('data_length', cc.[before_data_length], cc.[data_length]),
            ('nullable', CAST(cc.[before_nullable] AS nvarchar(max)), CAST(cc.[nullable] AS nvarchar(max))),
            ('default_value', cc.[before_default_value], cc.[default_value]),
            ('is_identity', CAST(cc.[before_is_identity] AS nvarchar(max)), CAST(cc.[is_identity] AS nvarchar(max))),
            ('is_computed', CAST(cc.[before_is_computed] AS nvarchar(max)), CAST(cc.[is_computed] AS nvarchar(max))),
            ('computed_formula', cc.[before_computed_formula], cc.[computed_formula]),
            ('path', cc.[before_path], cc.[path]),
            ('level', CAST(cc.[before_level] AS nvarchar(max)), CAST(cc.[level] AS nvarchar(max))),
            ('item_type', cc.[before_item_type], cc.[item_type]),
            ('external_id', cc.[before_external_id], cc.[external_id])
        ) ccv ([attribute], [old_value], [new_value])
        WHERE cc.[operation] = 'UPDATED' AND ISNULL(ccv.[old_value], '') <> ISNULL(ccv.[new_value], '')) cca
    UNION ALL
    SELECT rc.[id], 'RELATION' AS [row_type], rc.[update_id], 'T' AS [kind],
        rc.[fk_table_id] AS [object_id], rc.[name] AS [element_name], rc.[operation],
        rca.[attribute], rca.[old_value], rca.[new_value], rc.[description], rc.[description_by], rc.[description_date]
    FROM [tables_relations_changes] rc
    OUTER APPLY (SELECT rcv.[attribute], rcv.[old_value], rcv.[new_value]
        FROM (VALUES ('name', rc.[before_name], rc.[name]),
            ('pk_table_schema', rc.[before_pk_table_schema], rc.[pk_table_schema]),
            ('pk_table_name', rc.[before_pk_table_name], rc.[pk_table_name]),
            ('fk_table_schema', rc.[before_fk_table_schema], rc.[fk_table_schema]),
            ('fk_table_name', rc.[before_fk_table_name], rc.[fk_table_name]),
            ('update_rule', rc.[before_update_rule], rc.[update_rule]),
            ('delete_rule', rc.[before_delete_rule], rc.[delete_rule]),
            ('disabled', CAST(rc.[before_disabled] AS nvarchar(max)), CAST(rc.[disabled] AS nvarchar(max))),
            ('fk_type', rc.[before_fk_type], rc.[fk_type]),
            ('pk_type', rc.[before_pk_type], rc.[pk_type])
        ) rcv ([attribute], [old_value], [new_value])
        WHERE rc.[operation] = 'UPDATED' AND ISNULL(rcv.[old_value], '') <> ISNULL(rcv.[new_value], '')) rca
    UNION ALL
    SELECT rcc.[id], 'RELATION_COLUMN' AS [row_type], rcc.[update_id], 'T' AS [kind],
        tr.[fk_table_id] AS [object_id], rcc.[column_fk_name] AS [element_name], rcc.[operation],
        rcca.[attribute], rcca.[old_value], rcca.[new_value], rcc.[description], rcc.[description_by], rcc.[description_date]
    FROM [tables_relations_columns_changes] rcc
    INNER JOIN [tables_relations] tr ON tr.[table_relation_id] = rcc.[table_relation_id]
    OUTER APPLY (SELECT rccv.[attribute], rccv.[old_value], rccv.[new_value]
        FROM (VALUES ('column_fk_name', rcc.[before_column_fk_name], rcc.[column_fk_name]),
            ('column_pk_name', rcc.[before_column_pk_name], rcc.[column_pk_name]),
            ('ordinal_position', CAST(rcc.[before_ordinal_position] AS nvarchar(max)), CAST(rcc.[ordinal_position] AS nvarchar(max)))
        ) rccv ([attribute], [old_value], [new_value])
        WHERE rcc.[operation] = 'UPDATED' AND ISNULL(rccv.[old_value], '') <> ISNULL(rccv.[new_value], '')) rcca
    UNION ALL
    SELECT uqc.[id], 'UNIQUE_CONSTRAINT' AS [row_type], uqc.[update_id], 'T' AS [kind],
        uqc.[table_id] AS [object_id], uqc.[name] AS [element_name], uqc.[operation],
        uqca.[attribute], uqca.[old_value], uqca.[new_value], uqc.[description], uqc.[description_by], uqc.[description_date]
    FROM [unique_constraints_changes] uqc
    OUTER APPLY (SELECT uqcv.[attribute], uqcv.[old_value], uqcv.[new_value]
        FROM (VALUES ('name', uqc.[before_name], uqc.[name]),
            ('primary_key', CAST(uqc.[before_primary_key] AS nvarchar(max)), CAST(uqc.[primary_key] AS nvarchar(max))),
            ('disabled', CAST(uqc.[before_disabled] AS nvarchar(max)), CAST(uqc.[disabled] AS nvarchar(max)))
        ) uqcv ([attribute], [old_value], [new_value])
        WHERE uqc.[operation] = 'UPDATED' AND ISNULL(uqcv.[old_value], '') <> ISNULL(uqcv.[new_value], '')) uqca
    UNION ALL
    SELECT uqcc.[id], 'UNIQUE_CONSTRAINT_COLUMN' AS [row_type], uqcc.[update_id], 'T' AS [kind],
        uc.[table_id] AS [object_id], uqcc.[column_name] AS [element_name], uqcc.[operation],
        uqcca.[attribute], uqcca.[old_value], uqcca.[new_value], uqcc.[description], uqcc.[description_by], uqcc.[description_date]
    FROM [unique_constraints_columns_changes] uqcc
    INNER JOIN [unique_constraints] uc ON uc.[unique_constraint_id] = uqcc.[unique_constraint_id]
    OUTER APPLY (SELECT uqccv.[attribute], uqccv.[old_value], uqccv.[new_value]
        FROM (VALUES ('column_name', uqcc.[before_column_name], uqcc.[column_name]),
            ('ordinal_position', CAST(uqcc.[before_ordinal_position] AS nvarchar(max)), CAST(uqcc.[ordinal_position] AS nvarchar(max)))
        ) uqccv ([attribute], [old_value], [new_value])
        WHERE uqcc.[operation] = 'UPDATED' AND ISNULL(uqccv.[old_value], '') <> ISNULL(uqccv.[new_value], '')) uqcca
    UNION ALL
    SELECT trc.[id], 'TRIGGER' AS [row_type], trc.[update_id], 'T' AS [kind],
        trc.[table_id] AS [object_id], trc.[name] AS [element_name], trc.[operation],
        trca.[attribute], trca.[old_value], trca.[new_value], trc.[description], trc.[description_by], trc.[description_date]
    FROM [triggers_changes] trc
    OUTER APPLY (SELECT trcv.[attribute], trcv.[old_value], trcv.[new_value]
        FROM (VALUES ('before', CAST(trc.[before_before] AS nvarchar(max)), CAST(trc.[before] AS nvarchar(max))),
            ('after', CAST(trc.[before_after] AS nvarchar(max)), CAST(trc.[after] AS nvarchar(max))),
            ('instead_of', CAST(trc.[before_instead_of] AS nvarchar(max)), CAST(trc.[instead_of] AS nvarchar(max))),
            ('on_insert', CAST(trc.[before_on_insert] AS nvarchar(max)), CAST(trc.[on_insert] AS nvarchar(max))),
            ('on_update', CAST(trc.[before_on_update] AS nvarchar(max)), CAST(trc.[on_update] AS nvarchar(max))),
            ('on_delete', CAST(trc.[before_on_delete] AS nvarchar(max)), CAST(trc.[on_delete] AS nvarchar(max))),
            ('disabled', CAST(trc.[before_disabled] AS nvarchar(max)), CAST(trc.[disabled] AS nvarchar(max))),
            ('definition', trc.[before_definition], trc.[definition])
        ) trcv ([attribute], [old_value], [new_value])
        WHERE trc.[operation] = 'UPDATED' AND ISNULL(trcv.[old_value], '') <> ISNULL(trcv.[new_value], '')) trca
    UNION ALL
    SELECT pc.[id], 'PROCEDURE' AS [row_type], pc.[update_id], 'P' AS [kind],
        pc.[procedure_id] AS [object_id], CAST(NULL AS nvarchar(max)) AS [element_name], pc.[operation],
        pca.[attribute], pca.[old_value], pca.[new_value], pc.[description], pc.[description_by], pc.[description_date]
    FROM [procedures_changes] pc
    OUTER APPLY (SELECT pcv.[attribute], pcv.[old_value], pcv.[new_value]
        FROM (VALUES ('object_type', pc.[before_object_type], pc.[object_type]),
            ('definition', pc.[before_definition], pc.[definition]),
            ('function_type', pc.[before_function_type], pc.[function_type]),
            ('subtype', pc.[before_subtype], pc.[subtype])
        ) pcv ([attribute], [old_value], [new_value])
        WHERE pc.[operation] = 'UPDATED' AND ISNULL(pcv.[old_value], '') <> ISNULL(pcv.[new_value], '')) pca
    UNION ALL
    SELECT parc.[id], 'PARAMETER' AS [row_type], parc.[update_id], CASE WHEN parc.[report_id] IS NULL THEN 'P' ELSE 'R' END AS [kind],
        COALESCE(parc.[procedure_id], parc.[report_id]) AS [object_id], parc.[name] AS [element_name], parc.[operation],
        parca.[attribute], parca.[old_value], parca.[new_value], parc.[description], parc.[description_by], parc.[description_date]
    FROM [parameters_changes] parc
    OUTER APPLY (SELECT parcv.[attribute], parcv.[old_value], parcv.[new_value]
        FROM (VALUES ('ordinal_position', CAST(parc.[before_ordinal_position] AS nvarchar(max)), CAST(parc.[ordinal_position] AS nvarchar(max))),
            ('parameter_mode', parc.[before_parameter_mode], parc.[parameter_mode]),
            ('datatype', parc.[before_datatype], parc.[datatype]),
            ('data_length', parc.[before_data_length], parc.[data_length])
        ) parcv ([attribute], [old_value], [new_value])
        WHERE parc.[operation] = 'UPDATED' AND ISNULL(parcv.[old_value], '') <> ISNULL(parcv.[new_value], '')) parca
    UNION ALL
    SELECT rpc.[id], 'REPORT' AS [row_type], rpc.[update_id], 'R' AS [kind],
        rpc.[report_id] AS [object_id], CAST(NULL AS nvarchar(max)) AS [element_name], rpc.[operation],
        rpca.[attribute], rpca.[old_value], rpca.[new_value], rpc.[description], rpc.[description_by], rpc.[description_date]
    FROM [reports_changes] rpc
    OUTER APPLY (SELECT rpcv.[attribute], rpcv.[old_value], rpcv.[new_value]
        FROM (VALUES ('schema', rpc.[before_schema], rpc.[schema]),
            ('name', rpc.[before_name], rpc.[name]),
            ('external_id', rpc.[before_external_id], rpc.[external_id]),
            ('folder_external_id', rpc.[before_folder_external_id], rpc.[folder_external_id]),
            ('url', rpc.[before_url], rpc.[url]),
            ('embed_url', rpc.[before_embed_url], rpc.[embed_url]),
            ('object_type', rpc.[before_object_type], rpc.[object_type]),
            ('subtype', rpc.[before_subtype], rpc.[subtype]),
            ('definition', rpc.[before_definition], rpc.[definition])
        ) rpcv ([attribute], [old_value], [new_value])
        WHERE rpc.[operation] = 'UPDATED' AND ISNULL(rpcv.[old_value], '') <> ISNULL(rpcv.[new_value], '')) rpca
),
[objects] AS (
    SELECT 'T' AS [kind], t.[table_id] AS [object_id], t.[database_id], t.[object_type], t.[subtype], t.[schema], t.[name],
        t.[external_id], t.[title]
    FROM [tables] t
    UNION ALL
    SELECT 'P', p.[procedure_id], p.[database_id], p.[object_type], p.[subtype], p.[schema], p.[name], p.[external_id], p.[title]
    FROM [procedures] p
    UNION ALL
    SELECT 'R', r.[report_id], r.[database_id], r.[object_type], r.[subtype], r.[schema], r.[name], r.[external_id], r.[title]
    FROM [reports] r
)
SELECT ch.[id], ch.[row_type], ch.[update_id], COALESCE(u.[start_time], u.[datetime], u.[creation_date]) AS [import_date],
    u.[repository_login], o.[database_id], d.[title] AS [database_title], ch.[object_id], o.[object_type],
    o.[subtype] AS [object_subtype], o.[schema] AS [object_schema], o.[name] AS [object_name],
    o.[external_id] AS [object_external_id], o.[title] AS [object_title], ch.[element_name], ch.[operation], ch.[attribute],
    ch.[old_value], ch.[new_value], ch.[description], ch.[description_by], ch.[description_date]
FROM [changes] ch
INNER JOIN [objects] o ON o.[kind] = ch.[kind] AND o.[object_id] = ch.[object_id]
INNER JOIN [schema_updates] u ON u.[update_id] = ch.[update_id]
LEFT JOIN [databases] d ON d.[database_id] = o.[database_id]
WHERE (@documentation_id IS NULL OR o.[database_id] = @documentation_id)
    AND (@object_type IS NULL OR o.[object_type] = @object_type)
    AND (@object_id IS NULL OR ch.[object_id] = @object_id)
    AND (@object_name IS NULL OR (o.[name] = @object_name AND COALESCE(o.[schema], '') = COALESCE(@object_schema, '')))
    AND (@imports_id IS NULL OR ',' + REPLACE(@imports_id, ' ', '') + ',' LIKE '%,' + CAST(ch.[update_id] AS nvarchar(20)) + ',%')
    AND (@area_id IS NULL OR EXISTS (SELECT 1 FROM [area_links] al
        WHERE (al.[area_id] = @area_id OR al.[area_id] IN (SELECT caa.[area_id] FROM [cache_area_ancestors] caa WHERE caa.[ancestor_id] = @area_id))
            AND ((al.[object_type] = o.[object_type] AND al.[object_id] = o.[object_id])
                OR (al.[object_type] = 'DATABASE' AND al.[object_id] = o.[database_id]))))
    AND (@domain_id IS NULL OR EXISTS (SELECT 1 FROM [domain_links] dl
        WHERE dl.[domain_id] = @domain_id
            AND ((dl.[object_type] = o.[object_type] AND dl.[object_id] = o.[object_id])
                OR (dl.[object_type] = 'DATABASE' AND dl.[object_id] = o.[database_id])))
        OR EXISTS (SELECT 1 FROM [area_links] al
            INNER JOIN [areas] ar ON ar.[area_id] = al.[area_id]
            WHERE ar.[domain_id] = @domain_id
                AND ((al.[object_type] = o.[object_type] AND al.[object_id] = o.[object_id])
                    OR (al.[object_type] = 'DATABASE' AND al.[object_id] = o.[database_id]))))
ORDER BY ch.[update_id] DESC, o.[name], ch.[row_type], ch.[element_name];
