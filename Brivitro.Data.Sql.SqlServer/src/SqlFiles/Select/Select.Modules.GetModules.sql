-- The modules of a documentation (@database_id NULL: of all), or (@module_id given) one of them, with their
-- custom fields.
SELECT [modules].[module_id],
    [modules].[database_id],
    [modules].[ordinal_position],
    [modules].[title],
    [modules].[description],
    [modules].[description_plain],
    [modules].[erd_link_style],
    [modules].[erd_show_types],
    [modules].[erd_show_nullable],
    [modules].[display_documentation_name_mode],
    [modules].[creation_date],
    [modules].[created_by],
    [modules].[last_modification_date],
    [modules].[modified_by]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [modules]
WHERE (@database_id IS NULL OR [modules].[database_id] = @database_id)
    AND (@module_id IS NULL OR [modules].[module_id] = @module_id)
ORDER BY [modules].[database_id], [modules].[ordinal_position], [modules].[title]
