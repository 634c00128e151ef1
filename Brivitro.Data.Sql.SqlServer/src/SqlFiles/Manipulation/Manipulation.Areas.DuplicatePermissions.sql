-- Gives the new area @new_area_id the permissions of the copied area @copied_area_id (@object_type is AREA).
INSERT INTO [permissions] ([user_type], [user_id], [user_group_id], [object_type], [database_id], [role_id], [created_by], [modified_by])
SELECT p.[user_type], p.[user_id], p.[user_group_id], p.[object_type], @new_area_id, p.[role_id], @created_by, @modified_by
FROM [permissions] p
WHERE p.[object_type] = @object_type
    AND p.[database_id] = @copied_area_id;
