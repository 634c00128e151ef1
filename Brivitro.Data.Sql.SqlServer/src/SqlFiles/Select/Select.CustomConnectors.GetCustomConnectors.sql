-- The custom connectors with their definition files.
SELECT [custom_connectors].[custom_connector_id],
    [custom_connectors].[name],
    [custom_connectors].[type],
    [custom_connectors].[document],
    [custom_connectors].[creation_date],
    [custom_connectors].[created_by],
    [custom_connectors].[last_modification_date],
    [custom_connectors].[modified_by]
FROM [custom_connectors]
ORDER BY [custom_connectors].[name]
