-- The classificators that use a classification mask (through their rules).
SELECT DISTINCT r.[classificator_id],
    r.[mask_name]
FROM [classificator_rules] r
WHERE r.[mask_name] = @mask_name
ORDER BY r.[classificator_id];
