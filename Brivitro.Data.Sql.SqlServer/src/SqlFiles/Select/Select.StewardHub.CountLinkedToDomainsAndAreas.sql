-- One row for each object linked to a domain of the class @domainClass or to an area of such a domain; the caller
-- counts the rows.
SELECT l.[object_type] + ':' + CAST(l.[object_id] AS nvarchar(20)) AS [Value]
FROM (
    SELECT dl.[object_type], dl.[object_id]
    FROM [domain_links] dl
    INNER JOIN [domains] d ON d.[domain_id] = dl.[domain_id]
    WHERE d.[type] = @domainClass
    UNION
    SELECT al.[object_type], al.[object_id]
    FROM [area_links] al
    INNER JOIN [areas] a ON a.[area_id] = al.[area_id]
    INNER JOIN [domains] d ON d.[domain_id] = a.[domain_id]
    WHERE d.[type] = @domainClass
) l
