-- Saves the area @area_id: its title, description, diagram settings, workflow status (kept when none is given) and
-- custom fields.
UPDATE [areas]
SET [title] = @title,
    [description] = @description,
    [description_plain] = @description_plain,
    [erd_link_style] = @erd_link_style,
    [erd_show_types] = @erd_show_types,
    [erd_show_nullable] = ISNULL(@erd_show_nullable, [erd_show_nullable]),
    [workflow_status_id] = ISNULL(@workflow_status_id, [workflow_status_id]),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [area_id] = @area_id;
