-- A row when a classification mask of this name has a pattern.
SELECT TOP (1) m.[classificator_mask_id]
FROM [classificator_masks] m
WHERE m.[mask_name] = @mask_name;
