-- Links the term @term_id to the object @object_id of @object_type, or to its element when one is given (the caller
-- reads the link's id next).
INSERT INTO [glossary_mappings] ([term_id], [object_type], [object_id], [element_id], [element_type], [created_by], [modified_by])
VALUES (@term_id, @object_type, @object_id, @element_id, @element_type, @created_by, @modified_by);
