-- Gives the new domain @new_domain_id every link of the copied domain @copied_domain_id.
INSERT INTO [domain_links] ([domain_id], [object_type], [object_id], [is_important], [created_by], [modified_by])
SELECT @new_domain_id, dl.[object_type], dl.[object_id], dl.[is_important], @created_by, @modified_by
FROM [domain_links] dl
WHERE dl.[domain_id] = @copied_domain_id
