-- The numbers already used after the base title among the terms, as "Base title (n)" gives n. Read as a list of
-- strings (column Value).
SELECT SUBSTRING(gt.[title], LEN(@base_name) + 3,
    CASE WHEN LEN(gt.[title]) > LEN(@base_name) + 3 THEN LEN(gt.[title]) - LEN(@base_name) - 3 ELSE 0 END) AS [Value]
FROM [glossary_terms] gt
WHERE LEFT(gt.[title], LEN(@base_name) + 2) = @base_name + N' ('
    AND RIGHT(gt.[title], 1) = N')'
