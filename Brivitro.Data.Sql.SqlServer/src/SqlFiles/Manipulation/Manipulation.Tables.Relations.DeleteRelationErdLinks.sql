-- Deletes the diagrams' links that show a relation.
DELETE FROM [erd_links]
WHERE [relation_id] = @object_id;
