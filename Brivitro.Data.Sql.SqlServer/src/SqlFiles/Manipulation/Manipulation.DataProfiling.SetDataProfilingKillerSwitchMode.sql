-- Saves the mode of the data profiling kill switch, adding its configuration entry when there is none.
MERGE [configuration]
USING (SELECT 'KillerSwitchForDataProfiling' AS [key], @mode AS [value], @modified_by AS [modified_by]) AS source
ON [configuration].[key] = source.[key]
WHEN MATCHED THEN
    UPDATE SET [value] = source.[value],
        [modified_by] = source.[modified_by],
        [last_modification_date] = GETDATE()
WHEN NOT MATCHED BY TARGET THEN
    INSERT ([key], [value], [is_default], [creation_date], [created_by], [last_modification_date], [modified_by])
    VALUES (source.[key], source.[value], 0, GETDATE(), source.[modified_by], GETDATE(), source.[modified_by]);
