-- The stored mode of the data profiling kill switch.
SELECT c.[key],
    c.[value],
    c.[is_default],
    c.[creation_date],
    c.[created_by],
    c.[last_modification_date],
    c.[modified_by]
FROM [configuration] c
WHERE c.[key] = 'KillerSwitchForDataProfiling';
