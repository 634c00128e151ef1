-- Links the object @object_id of @object_type to the area @area_id, unless it is linked already (then no row is
-- written).
INSERT INTO [area_links] ([area_id], [object_id], [object_type], [created_by], [modified_by])
SELECT @area_id, @object_id, @object_type, @created_by, @modified_by
WHERE NOT EXISTS (SELECT 1 FROM [area_links] al
    WHERE al.[area_id] = @area_id AND al.[object_id] = @object_id AND al.[object_type] = @object_type);
