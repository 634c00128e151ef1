-- Saves a stored custom connector's file, name and type.
UPDATE [custom_connectors]
SET [document] = @document,
    [name] = @name,
    [type] = @type,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [custom_connector_id] = @custom_connector_id;
