-- The values the documentations of a source type hold in the connection setting (paramN) the caller names, each once.
SELECT DISTINCT [{@CUSTOM_PARAMETER_PARAM}]
FROM [databases]
WHERE [type] = @type
    AND NULLIF([{@CUSTOM_PARAMETER_PARAM}], '') IS NOT NULL
ORDER BY [{@CUSTOM_PARAMETER_PARAM}];
