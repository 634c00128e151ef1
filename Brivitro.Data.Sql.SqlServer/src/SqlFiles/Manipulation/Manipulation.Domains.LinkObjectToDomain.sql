-- Links the object @object_id of @object_type to the domain @domain_id, unless it is linked already (then no row is
-- written).
INSERT INTO [domain_links] ([domain_id], [object_id], [object_type], [created_by], [modified_by])
SELECT @domain_id, @object_id, @object_type, @created_by, @modified_by
WHERE NOT EXISTS (SELECT 1 FROM [domain_links] dl
    WHERE dl.[domain_id] = @domain_id AND dl.[object_id] = @object_id AND dl.[object_type] = @object_type);
