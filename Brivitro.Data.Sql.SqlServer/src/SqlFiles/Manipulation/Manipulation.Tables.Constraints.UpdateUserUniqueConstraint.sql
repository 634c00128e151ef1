-- Saves a key a user defined: its name, description, kind (primary or unique), disabled flag and the given custom
-- fields (keys keep no title of their own).
UPDATE [unique_constraints]
SET [name] = @name,
    [description] = @description,
    [primary_key] = @primary_key,
    [disabled] = @disabled,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [unique_constraint_id] = @unique_constraint_id;
