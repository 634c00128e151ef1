-- Removes the link of the object @object_id of @object_type to the area @area_id.
DELETE FROM [area_links]
WHERE [area_id] = @area_id
    AND [object_id] = @object_id
    AND [object_type] = @object_type;
