-- A row when a documentation has the given title.
SELECT 1 AS [exists]
FROM [databases]
WHERE [title] = @new_container_base_name;
