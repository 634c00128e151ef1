-- The patterns of every classification mask.
SELECT m.[classificator_mask_id] AS [id],
    m.[mask_name],
    m.[mask],
    m.[data_types],
    m.[is_column],
    m.[is_title],
    m.[is_description]
FROM [classificator_masks] m
ORDER BY m.[mask_name], m.[sort], m.[classificator_mask_id];
