-- Copies what one documentation holds into another, possibly in another repository (the source and destination
-- databases named by the caller). Objects are matched by type, schema and name, columns by name and path within
-- their tables, parameters by name within their procedures.
-- With user objects on, the tables, views and procedures a user added in the source, and the columns and parameters
-- a user added there, are added to the destination where it lacks them.
-- With descriptions on, the titles and descriptions the source holds are copied onto the matching destination
-- tables, views, columns and procedures, and its descriptions onto the matching parameters; with history saving on,
-- each value copied is recorded in the destination's change history.
DECLARE @source_id INT = {@CUSTOM_PARAMETER_SOURCE_ID};
DECLARE @destination_id INT = {@CUSTOM_PARAMETER_DESTINATION_ID};
DECLARE @copied TABLE ([table] NVARCHAR(128), [row_id] INT, [title] NVARCHAR(MAX), [old_title] NVARCHAR(MAX),
    [description] NVARCHAR(MAX), [description_plain] NVARCHAR(MAX), [old_description] NVARCHAR(MAX));

IF {@CUSTOM_PARAMETER_USER_OBJECTS} = 1
BEGIN
    INSERT INTO [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[tables] ([database_id], [schema], [name], [title],
        [object_type], [subtype], [definition], [location], [url], [embed_url], [description], [description_plain],
        [description_search], [status], [source], [created_by], [modified_by])
    SELECT @destination_id, st.[schema], st.[name], st.[title],
        st.[object_type], st.[subtype], st.[definition], st.[location], st.[url], st.[embed_url], st.[description], st.[description_plain],
        st.[description_search], 'A', st.[source], @created_by, @modified_by
    FROM [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[tables] st
    WHERE st.[database_id] = @source_id
        AND st.[source] = 'USER'
        AND ISNULL(st.[status], 'A') <> 'D'
        AND NOT EXISTS (
            SELECT 1 FROM [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[tables] dt
            WHERE dt.[database_id] = @destination_id AND dt.[object_type] = st.[object_type] AND dt.[name] = st.[name]
                AND COALESCE(dt.[schema], '') = COALESCE(st.[schema], ''));

    INSERT INTO [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[columns] ([table_id], [name], [title], [description],
        [datatype], [data_length], [nullable], [default_value], [is_identity], [is_computed], [computed_formula],
        [ordinal_position], [sort], [item_type], [path], [level], [status], [source], [created_by], [modified_by])
    SELECT dt.[table_id], sc.[name], sc.[title], sc.[description],
        sc.[datatype], sc.[data_length], sc.[nullable], sc.[default_value], sc.[is_identity], sc.[is_computed], sc.[computed_formula],
        sc.[ordinal_position], sc.[sort], sc.[item_type], sc.[path], sc.[level], 'A', sc.[source], @created_by, @modified_by
    FROM [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[columns] sc
    INNER JOIN [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[tables] st ON st.[table_id] = sc.[table_id]
    INNER JOIN [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[tables] dt ON dt.[database_id] = @destination_id
        AND dt.[object_type] = st.[object_type] AND dt.[name] = st.[name] AND COALESCE(dt.[schema], '') = COALESCE(st.[schema], '')
    WHERE st.[database_id] = @source_id
        AND sc.[source] = 'USER'
        AND ISNULL(sc.[status], 'A') <> 'D'
        AND NOT EXISTS (
            SELECT 1 FROM [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[columns] dc
            WHERE dc.[table_id] = dt.[table_id] AND dc.[name] = sc.[name] AND COALESCE(dc.[path], '') = COALESCE(sc.[path], ''));

    INSERT INTO [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[procedures] ([database_id], [schema], [name], [title],
        [object_type], [subtype], [function_type], [language], [definition], [description], [description_plain],
        [description_search], [status], [source], [created_by], [modified_by])
    SELECT @destination_id, sp.[schema], sp.[name], sp.[title],
        sp.[object_type], sp.[subtype], sp.[function_type], sp.[language], sp.[definition], sp.[description], sp.[description_plain],
        sp.[description_search], 'A', sp.[source], @created_by, @modified_by
    FROM [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[procedures] sp
    WHERE sp.[database_id] = @source_id
        AND sp.[source] = 'USER'
        AND ISNULL(sp.[status], 'A') <> 'D'
        AND NOT EXISTS (
            SELECT 1 FROM [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[procedures] dp
            WHERE dp.[database_id] = @destination_id AND dp.[object_type] = sp.[object_type] AND dp.[name] = sp.[name]
                AND COALESCE(dp.[schema], '') = COALESCE(sp.[schema], ''));

    INSERT INTO [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[parameters] ([procedure_id], [name], [description],
        [ordinal_position], [parameter_mode], [datatype], [data_length], [status], [source], [created_by], [modified_by])
    SELECT dp.[procedure_id], spa.[name], spa.[description],
        spa.[ordinal_position], spa.[parameter_mode], spa.[datatype], spa.[data_length], 'A', spa.[source], @created_by, @modified_by
    FROM [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[parameters] spa
    INNER JOIN [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[procedures] sp ON sp.[procedure_id] = spa.[procedure_id]
    INNER JOIN [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[procedures] dp ON dp.[database_id] = @destination_id
        AND dp.[object_type] = sp.[object_type] AND dp.[name] = sp.[name] AND COALESCE(dp.[schema], '') = COALESCE(sp.[schema], '')
    WHERE sp.[database_id] = @source_id
        AND spa.[source] = 'USER'
        AND ISNULL(spa.[status], 'A') <> 'D'
        AND NOT EXISTS (
            SELECT 1 FROM [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[parameters] dpa
            WHERE dpa.[procedure_id] = dp.[procedure_id] AND dpa.[name] = spa.[name]);
END;

IF {@CUSTOM_PARAMETER_DESCRIPTIONS} = 1
BEGIN
    UPDATE dt
    SET [title] = CASE WHEN NULLIF(st.[title], '') IS NULL THEN dt.[title] ELSE st.[title] END,
        [description] = CASE WHEN NULLIF(st.[description], '') IS NULL THEN dt.[description] ELSE st.[description] END,
        [description_plain] = CASE WHEN NULLIF(st.[description], '') IS NULL THEN dt.[description_plain] ELSE st.[description_plain] END,
        [description_search] = CASE WHEN NULLIF(st.[description], '') IS NULL THEN dt.[description_search] ELSE LOWER(st.[description_plain]) END,
        [modified_by] = @modified_by,
        [last_modification_date] = GETDATE()
    OUTPUT 'tables', inserted.[table_id], inserted.[title], deleted.[title], inserted.[description], inserted.[description_plain], deleted.[description] INTO @copied
    FROM [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[tables] dt
    INNER JOIN [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[tables] st ON st.[database_id] = @source_id
        AND st.[object_type] = dt.[object_type] AND st.[name] = dt.[name] AND COALESCE(st.[schema], '') = COALESCE(dt.[schema], '')
    WHERE dt.[database_id] = @destination_id
        AND (NULLIF(st.[title], '') IS NOT NULL OR NULLIF(st.[description], '') IS NOT NULL);

    UPDATE dc
    SET [title] = CASE WHEN NULLIF(sc.[title], '') IS NULL THEN dc.[title] ELSE sc.[title] END,
        [description] = CASE WHEN NULLIF(sc.[description], '') IS NULL THEN dc.[description] ELSE sc.[description] END,
        [modified_by] = @modified_by,
        [last_modification_date] = GETDATE()
    OUTPUT 'columns', inserted.[column_id], inserted.[title], deleted.[title], inserted.[description], NULL, deleted.[description] INTO @copied
    FROM [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[columns] dc
    INNER JOIN [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[tables] dt ON dt.[table_id] = dc.[table_id]
    INNER JOIN [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[tables] st ON st.[database_id] = @source_id
        AND st.[object_type] = dt.[object_type] AND st.[name] = dt.[name] AND COALESCE(st.[schema], '') = COALESCE(dt.[schema], '')
    INNER JOIN [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[columns] sc ON sc.[table_id] = st.[table_id]
        AND sc.[name] = dc.[name] AND COALESCE(sc.[path], '') = COALESCE(dc.[path], '')
    WHERE dt.[database_id] = @destination_id
        AND (NULLIF(sc.[title], '') IS NOT NULL OR NULLIF(sc.[description], '') IS NOT NULL);

    UPDATE dp
    SET [title] = CASE WHEN NULLIF(sp.[title], '') IS NULL THEN dp.[title] ELSE sp.[title] END,
        [description] = CASE WHEN NULLIF(sp.[description], '') IS NULL THEN dp.[description] ELSE sp.[description] END,
        [description_plain] = CASE WHEN NULLIF(sp.[description], '') IS NULL THEN dp.[description_plain] ELSE sp.[description_plain] END,
        [description_search] = CASE WHEN NULLIF(sp.[description], '') IS NULL THEN dp.[description_search] ELSE LOWER(sp.[description_plain]) END,
        [modified_by] = @modified_by,
        [last_modification_date] = GETDATE()
    OUTPUT 'procedures', inserted.[procedure_id], inserted.[title], deleted.[title], inserted.[description], inserted.[description_plain], deleted.[description] INTO @copied
    FROM [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[procedures] dp
    INNER JOIN [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[procedures] sp ON sp.[database_id] = @source_id
        AND sp.[object_type] = dp.[object_type] AND sp.[name] = dp.[name] AND COALESCE(sp.[schema], '') = COALESCE(dp.[schema], '')
    WHERE dp.[database_id] = @destination_id
        AND (NULLIF(sp.[title], '') IS NOT NULL OR NULLIF(sp.[description], '') IS NOT NULL);

    UPDATE dpa
    SET [description] = spa.[description],
        [modified_by] = @modified_by,
        [last_modification_date] = GETDATE()
    OUTPUT 'parameters', inserted.[parameter_id], NULL, NULL, inserted.[description], NULL, deleted.[description] INTO @copied
    FROM [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[parameters] dpa
    INNER JOIN [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[procedures] dp ON dp.[procedure_id] = dpa.[procedure_id]
    INNER JOIN [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[procedures] sp ON sp.[database_id] = @source_id
        AND sp.[object_type] = dp.[object_type] AND sp.[name] = dp.[name] AND COALESCE(sp.[schema], '') = COALESCE(dp.[schema], '')
    INNER JOIN [{@CUSTOM_PARAMETER_SOURCE_REPOSITORY}].[dbo].[parameters] spa ON spa.[procedure_id] = sp.[procedure_id] AND spa.[name] = dpa.[name]
    WHERE dp.[database_id] = @destination_id
        AND NULLIF(spa.[description], '') IS NOT NULL;

    IF @saving_history_is_enabled = 1
    BEGIN
        INSERT INTO [{@CUSTOM_PARAMETER_DESTINATION_REPOSITORY}].[dbo].[changes_history] ([database_id], [table], [column], [row_id], [value], [value_plain],
            [user_id], [product], [client_version], [created_by])
        SELECT @destination_id, c.[table], 'title', c.[row_id], c.[title], NULL,
            @user_id, 'DESKTOP', @client_version, @created_by
        FROM @copied c
        WHERE c.[table] <> 'parameters' AND ISNULL(c.[title], '') <> ISNULL(c.[old_title], '')
        UNION ALL
        SELECT @destination_id, c.[table], 'description', c.[row_id], c.[description], c.[description_plain],
            @user_id, 'DESKTOP', @client_version, @created_by
        FROM @copied c
        WHERE ISNULL(c.[description], '') <> ISNULL(c.[old_description], '');
    END;
END;
