-- The numbers N of the documentations titled after the given title as "title (N)";
-- the caller takes the next free one.
SELECT SUBSTRING([title], LEN(@new_container_base_name) + 3,
    CASE WHEN LEN([title]) > LEN(@new_container_base_name) + 3 THEN LEN([title]) - LEN(@new_container_base_name) - 3 ELSE 0 END) AS [number]
FROM [databases]
WHERE LEFT([title], LEN(@new_container_base_name) + 2) = @new_container_base_name + ' ('
    AND RIGHT([title], 1) = ')';
