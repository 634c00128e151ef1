-- Moves the term @term_id under the term @new_parent_id (to the top of its glossary when it is null).
UPDATE [glossary_terms]
SET [parent_id] = @new_parent_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [term_id] = @term_id;
