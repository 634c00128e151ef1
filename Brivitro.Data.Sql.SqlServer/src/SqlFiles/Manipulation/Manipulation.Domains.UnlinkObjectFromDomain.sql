-- Removes the link of the object @object_id of @object_type to the domain @domain_id.
DELETE FROM [domain_links]
WHERE [domain_id] = @domain_id
    AND [object_id] = @object_id
    AND [object_type] = @object_type;
