-- The areas of the domain @domain_id for the menu, with the domain; an area's type is its domain's type, which the area
-- reads with _AREA as its class.
SELECT a.[area_id] AS [id],
    d.[type],
    a.[title],
    a.[domain_id],
    d.[title] AS [domain_title],
    a.[parent_area_id],
    a.[description_plain],
    a.[workflow_status_id]
FROM [areas] a
INNER JOIN [domains] d ON d.[domain_id] = a.[domain_id]
WHERE a.[domain_id] = @domain_id
ORDER BY a.[title];
