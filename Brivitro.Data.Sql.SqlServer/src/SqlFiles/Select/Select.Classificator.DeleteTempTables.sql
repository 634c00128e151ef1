-- Drops the temporary tables of a classification run that an earlier run in this session left behind.
IF OBJECT_ID('tempdb..#classification_results') IS NOT NULL DROP TABLE #classification_results;
IF OBJECT_ID('tempdb..#classification_suggestions') IS NOT NULL DROP TABLE #classification_suggestions;
