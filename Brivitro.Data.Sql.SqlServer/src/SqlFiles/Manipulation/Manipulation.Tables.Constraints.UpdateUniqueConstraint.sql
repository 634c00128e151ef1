-- Saves what the documentation adds to an imported key: its description and the given custom fields (keys keep no
-- title of their own).
UPDATE [unique_constraints]
SET [description] = @description,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [unique_constraint_id] = @unique_constraint_id;
