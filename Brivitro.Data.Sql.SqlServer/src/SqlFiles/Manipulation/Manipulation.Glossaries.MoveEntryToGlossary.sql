-- Moves the term @term_id, with the terms under it, to the glossary @new_parent_id; the term goes to the top of that
-- glossary.
WITH [moved] AS (
    SELECT gt.[term_id] FROM [glossary_terms] gt WHERE gt.[term_id] = @term_id
    UNION ALL
    SELECT c.[term_id] FROM [glossary_terms] c INNER JOIN [moved] m ON c.[parent_id] = m.[term_id]
)
UPDATE gt
SET [database_id] = @new_parent_id,
    [parent_id] = CASE WHEN gt.[term_id] = @term_id THEN NULL ELSE gt.[parent_id] END,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [glossary_terms] gt
INNER JOIN [moved] m ON m.[term_id] = gt.[term_id];
