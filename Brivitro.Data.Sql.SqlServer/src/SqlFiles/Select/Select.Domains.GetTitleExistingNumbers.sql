-- The numbers already used after the base title among the domains, as "Base title (n)" gives n. Read as a list of
-- strings (column Value).
SELECT SUBSTRING(d.[title], LEN(@new_container_base_name) + 3,
    CASE WHEN LEN(d.[title]) > LEN(@new_container_base_name) + 3 THEN LEN(d.[title]) - LEN(@new_container_base_name) - 3 ELSE 0 END) AS [Value]
FROM [domains] d
WHERE LEFT(d.[title], LEN(@new_container_base_name) + 2) = @new_container_base_name + N' ('
    AND RIGHT(d.[title], 1) = N')'
