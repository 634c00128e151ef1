-- The links of the domain @domain_id to its objects (of every domain when it is null).
SELECT dl.[domain_id] AS [parent_id],
    N'DOMAIN' AS [parent_object_type],
    dl.[object_id] AS [linked_object_id],
    dl.[object_type] AS [linked_object_type],
    dl.[is_important]
FROM [domain_links] dl
WHERE @domain_id IS NULL OR dl.[domain_id] = @domain_id;
