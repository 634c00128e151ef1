-- Saves the lookup @lookup_id: its title, description, workflow status (kept when none is given) and custom fields.
UPDATE [lookups]
SET [title] = @title,
    [description] = @description,
    [description_plain] = @description_plain,
    [workflow_status_id] = ISNULL(@workflow_status_id, [workflow_status_id]),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [lookup_id] = @lookup_id;
