-- The areas above each area (its parent, the parent's parent ...), with the area's domain.
DELETE FROM [cache_area_ancestors];

WITH [ancestors] AS (
    SELECT a.[area_id], a.[parent_area_id] AS [ancestor_id], a.[domain_id]
    FROM [areas] a
    WHERE a.[parent_area_id] IS NOT NULL
    UNION ALL
    SELECT an.[area_id], p.[parent_area_id], an.[domain_id]
    FROM [ancestors] an
    INNER JOIN [areas] p ON p.[area_id] = an.[ancestor_id]
    WHERE p.[parent_area_id] IS NOT NULL
)
INSERT INTO [cache_area_ancestors] ([area_id], [ancestor_id], [domain_id])
SELECT DISTINCT [area_id], [ancestor_id], [domain_id]
FROM [ancestors]
OPTION (MAXRECURSION 0);
