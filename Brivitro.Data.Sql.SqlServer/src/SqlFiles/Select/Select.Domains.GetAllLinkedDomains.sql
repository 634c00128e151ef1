-- The domains that the object @object_id of @object_type is linked to, with the link.
SELECT dl.[domain_link_id],
    dl.[domain_id],
    d.[title],
    d.[type],
    dl.[is_important]
FROM [domain_links] dl
INNER JOIN [domains] d ON d.[domain_id] = dl.[domain_id]
WHERE dl.[object_id] = @object_id
    AND dl.[object_type] = @object_type
ORDER BY d.[title];
