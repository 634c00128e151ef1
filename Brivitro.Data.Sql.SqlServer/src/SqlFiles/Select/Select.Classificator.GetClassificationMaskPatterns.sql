-- The patterns of a classification mask.
SELECT m.[classificator_mask_id] AS [id],
    m.[mask_name],
    m.[mask],
    m.[data_types],
    m.[is_column],
    m.[is_title],
    m.[is_description]
FROM [classificator_masks] m
WHERE m.[mask_name] = @mask_name
ORDER BY m.[sort], m.[classificator_mask_id];
