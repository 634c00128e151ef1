-- How many documentations the repository holds besides the samples (named in the caller's list).
SELECT COUNT(*)
FROM [databases]
WHERE [name] NOT IN ({@CUSTOM_PARAMETER_NAMES});
