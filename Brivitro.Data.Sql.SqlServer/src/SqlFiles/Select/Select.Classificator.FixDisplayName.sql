-- Gives the found columns that have no text for their values yet (a value of the classificator's slots was empty) one
-- made of the values they have, e.g. [Personal,Email].
UPDATE #classification_results
SET [display_name] = '[' + STUFF(ISNULL(',' + [field_1_value], '') + ISNULL(',' + [field_2_value], '')
    + ISNULL(',' + [field_3_value], '') + ISNULL(',' + [field_4_value], '') + ISNULL(',' + [field_5_value], ''), 1, 1, '') + ']'
WHERE [display_name] IS NULL
    AND COALESCE([field_1_value], [field_2_value], [field_3_value], [field_4_value], [field_5_value]) IS NOT NULL;
