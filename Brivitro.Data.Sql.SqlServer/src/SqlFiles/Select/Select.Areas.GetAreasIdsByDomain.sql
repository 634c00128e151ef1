-- The ids of the areas of the domain @domain_id (of every area when it is null), with their custom fields.
SELECT a.[area_id]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [areas] a
WHERE @domain_id IS NULL OR a.[domain_id] = @domain_id;
