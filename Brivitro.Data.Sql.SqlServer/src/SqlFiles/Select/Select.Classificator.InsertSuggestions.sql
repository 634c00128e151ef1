-- Chooses for each found column what ranks first as its suggestion.
INSERT INTO #classification_suggestions ([column_id], [found_by], [mask_name], [display_name], [field_1_value],
    [field_2_value], [field_3_value], [field_4_value], [field_5_value])
SELECT r.[column_id], r.[found_by], r.[mask_name], r.[display_name], r.[field_1_value],
    r.[field_2_value], r.[field_3_value], r.[field_4_value], r.[field_5_value]
FROM #classification_results r
WHERE r.[final_rank] = 1;
