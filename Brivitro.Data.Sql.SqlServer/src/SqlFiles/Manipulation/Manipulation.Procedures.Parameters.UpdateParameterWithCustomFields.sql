-- Saves a parameter's description and the given custom fields.
UPDATE [parameters]
SET [description] = @description,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [parameter_id] = @parameter_id;
