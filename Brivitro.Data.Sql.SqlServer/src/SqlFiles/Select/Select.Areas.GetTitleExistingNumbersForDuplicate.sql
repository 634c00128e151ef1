-- The numbers already used after the title of an area being copied, as "Title (n)" gives n, among the areas of the
-- domain @container_id that the copy goes to.
SELECT SUBSTRING(a.[title], LEN(@new_container_base_name) + 3,
    CASE WHEN LEN(a.[title]) > LEN(@new_container_base_name) + 3 THEN LEN(a.[title]) - LEN(@new_container_base_name) - 3 ELSE 0 END) AS [number]
FROM [areas] a
WHERE LEFT(a.[title], LEN(@new_container_base_name) + 2) = @new_container_base_name + N' ('
    AND RIGHT(a.[title], 1) = N')'
    AND a.[domain_id] = @container_id;
