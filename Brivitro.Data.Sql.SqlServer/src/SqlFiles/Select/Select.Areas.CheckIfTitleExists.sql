-- A row when an area already has the title; none when the title is free.
SELECT TOP (1) a.[area_id]
FROM [areas] a
WHERE a.[title] = @new_container_base_name;
