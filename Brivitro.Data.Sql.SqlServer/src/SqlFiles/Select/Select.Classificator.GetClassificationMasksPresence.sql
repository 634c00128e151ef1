-- Which classificators use which classification masks (through their rules).
SELECT DISTINCT r.[classificator_id],
    r.[mask_name]
FROM [classificator_rules] r
ORDER BY r.[mask_name], r.[classificator_id];
