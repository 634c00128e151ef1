-- Deletes the given domains with their areas: the areas' links, diagrams and permissions, then the areas, then the
-- domains' links and permissions and the domains.
DELETE al FROM [area_links] al INNER JOIN [areas] a ON a.[area_id] = al.[area_id] WHERE a.[domain_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE n FROM [erd_nodes_columns] n INNER JOIN [areas] a ON a.[area_id] = n.[area_id] WHERE a.[domain_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE n FROM [erd_nodes] n INNER JOIN [areas] a ON a.[area_id] = n.[area_id] WHERE a.[domain_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE n FROM [erd_links] n INNER JOIN [areas] a ON a.[area_id] = n.[area_id] WHERE a.[domain_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE n FROM [erd_post_its] n INNER JOIN [areas] a ON a.[area_id] = n.[area_id] WHERE a.[domain_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE p FROM [permissions] p INNER JOIN [areas] a ON a.[area_id] = p.[database_id]
WHERE p.[object_type] = N'AREA' AND a.[domain_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [areas] WHERE [domain_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [domain_links] WHERE [domain_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [permissions] WHERE [object_type] = N'DOMAIN' AND [database_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [domains] WHERE [domain_id] IN ({@CUSTOM_PARAMETER_IDS});
