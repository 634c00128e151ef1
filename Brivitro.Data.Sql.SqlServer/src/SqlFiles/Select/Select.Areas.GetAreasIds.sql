-- The ids of the areas of the domain @domain_id.
SELECT a.[area_id]
FROM [areas] a
WHERE a.[domain_id] = @domain_id;
