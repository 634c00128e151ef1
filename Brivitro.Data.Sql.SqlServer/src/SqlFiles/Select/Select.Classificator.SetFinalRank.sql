-- Ranks what the steps found for each column: the earliest step first, then by mask and values.
WITH [ranked] AS (
    SELECT [final_rank],
        ROW_NUMBER() OVER (PARTITION BY [column_id] ORDER BY [step_rank], [mask_name], [display_name]) AS [position]
    FROM #classification_results
)
UPDATE [ranked]
SET [final_rank] = [position];
