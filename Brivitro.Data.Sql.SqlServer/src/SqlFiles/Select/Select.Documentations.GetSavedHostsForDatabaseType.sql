-- The hosts the documentations of a source type connect to, each once.
SELECT DISTINCT [host]
FROM [databases]
WHERE [type] = @type
    AND NULLIF([host], '') IS NOT NULL
ORDER BY [host];
