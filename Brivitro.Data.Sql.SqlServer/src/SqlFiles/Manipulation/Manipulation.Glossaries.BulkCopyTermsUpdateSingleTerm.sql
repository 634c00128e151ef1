-- Sets the given fields of the term @term_id; the caller writes each as "field = @field," so the list runs into the
-- fields set here.
UPDATE [glossary_terms]
SET {@CUSTOM_PARAMETER_UPDATE_FIELDS}
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [term_id] = @term_id
