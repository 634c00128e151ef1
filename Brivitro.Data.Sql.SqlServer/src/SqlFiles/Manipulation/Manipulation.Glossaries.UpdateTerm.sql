-- Saves the term @term_id: its type, title, description, workflow status (kept when none is given) and custom fields.
UPDATE [glossary_terms]
SET [type_id] = ISNULL(@type_id, [type_id]),
    [title] = @title,
    [description] = @description,
    [description_plain] = @description_plain,
    [workflow_status_id] = ISNULL(@workflow_status_id, [workflow_status_id]),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [term_id] = @term_id;
