-- Deletes the given stored custom connectors.
DELETE FROM [custom_connectors]
WHERE [custom_connector_id] IN ({@CUSTOM_PARAMETER_IDS});
