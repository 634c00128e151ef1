-- Saves a column's title, description and the given custom fields from an imported data dictionary.
UPDATE [columns]
SET [title] = @title,
    [description] = @description,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [column_id] = @column_id;
