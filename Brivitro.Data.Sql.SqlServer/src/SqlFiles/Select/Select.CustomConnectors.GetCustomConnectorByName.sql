-- The custom connector of this name with its definition file.
SELECT [custom_connectors].[custom_connector_id],
    [custom_connectors].[name],
    [custom_connectors].[type],
    [custom_connectors].[document],
    [custom_connectors].[creation_date],
    [custom_connectors].[created_by],
    [custom_connectors].[last_modification_date],
    [custom_connectors].[modified_by]
FROM [custom_connectors]
WHERE [custom_connectors].[name] = @name
ORDER BY [custom_connectors].[custom_connector_id]
