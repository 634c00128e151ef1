-- The area @area_id for the menu (every area when it is null), with its domain; its type is its domain's type
-- (BUSINESS or DATA), which the area reads with _AREA as its class.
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
WHERE @area_id IS NULL OR a.[area_id] = @area_id
ORDER BY a.[title];
