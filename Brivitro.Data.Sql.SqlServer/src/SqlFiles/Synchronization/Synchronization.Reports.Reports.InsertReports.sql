-- Adds the staged reports that match none in the repository (not those staged as deleted), with their custom fields;
-- their staged rows get the new ids when UpdateTmpReportsReportId runs after the insert.
INSERT INTO [reports] ([name], [schema], [database_id], [description], [description_plain], [description_search],
    [description_source], [definition], [language], [object_type], [subtype], [external_id], [folder_external_id], [url],
    [embed_url], [dbms_creation_date], [dbms_last_modification_date], [status], [source], [update_id], [created_by],
    [modified_by], [title], [exists_in_dbms], [synchronization_date], [synchronized_by],
    [field1], [field2], [field3], [field4], [field5], [field6], [field7], [field8], [field9], [field10],
    [field11], [field12], [field13], [field14], [field15], [field16], [field17], [field18], [field19], [field20],
    [field21], [field22], [field23], [field24], [field25], [field26], [field27], [field28], [field29], [field30],
    [field31], [field32], [field33], [field34], [field35], [field36], [field37], [field38], [field39], [field40],
    [field41], [field42], [field43], [field44], [field45], [field46], [field47], [field48], [field49], [field50],
    [field51], [field52], [field53], [field54], [field55], [field56], [field57], [field58], [field59], [field60],
    [field61], [field62], [field63], [field64], [field65], [field66], [field67], [field68], [field69], [field70],
    [field71], [field72], [field73], [field74], [field75], [field76], [field77], [field78], [field79], [field80],
    [field81], [field82], [field83], [field84], [field85], [field86], [field87], [field88], [field89], [field90],
    [field91], [field92], [field93], [field94], [field95], [field96], [field97], [field98], [field99], [field100]
)
SELECT ir.[name], ir.[schema], @database_id, ir.[description], ir.[description_plain], LOWER(ir.[description_plain]),
    ir.[description_source], ir.[definition], COALESCE(ir.[language], 'SQL'), ir.[object_type], ir.[subtype], ir.[external_id], ir.[folder_external_id], ir.[url],
    ir.[embed_url], ir.[dbms_creation_date], ir.[dbms_last_modification_date], ir.[status], 'DBMS', ir.[update_id], @created_by,
    @modified_by, ir.[title], 1, COALESCE(@server_time, GETDATE()), SUSER_SNAME(),
    ir.[field1], ir.[field2], ir.[field3], ir.[field4], ir.[field5], ir.[field6], ir.[field7], ir.[field8], ir.[field9], ir.[field10],
    ir.[field11], ir.[field12], ir.[field13], ir.[field14], ir.[field15], ir.[field16], ir.[field17], ir.[field18], ir.[field19], ir.[field20],
    ir.[field21], ir.[field22], ir.[field23], ir.[field24], ir.[field25], ir.[field26], ir.[field27], ir.[field28], ir.[field29], ir.[field30],
    ir.[field31], ir.[field32], ir.[field33], ir.[field34], ir.[field35], ir.[field36], ir.[field37], ir.[field38], ir.[field39], ir.[field40],
    ir.[field41], ir.[field42], ir.[field43], ir.[field44], ir.[field45], ir.[field46], ir.[field47], ir.[field48], ir.[field49], ir.[field50],
    ir.[field51], ir.[field52], ir.[field53], ir.[field54], ir.[field55], ir.[field56], ir.[field57], ir.[field58], ir.[field59], ir.[field60],
    ir.[field61], ir.[field62], ir.[field63], ir.[field64], ir.[field65], ir.[field66], ir.[field67], ir.[field68], ir.[field69], ir.[field70],
    ir.[field71], ir.[field72], ir.[field73], ir.[field74], ir.[field75], ir.[field76], ir.[field77], ir.[field78], ir.[field79], ir.[field80],
    ir.[field81], ir.[field82], ir.[field83], ir.[field84], ir.[field85], ir.[field86], ir.[field87], ir.[field88], ir.[field89], ir.[field90],
    ir.[field91], ir.[field92], ir.[field93], ir.[field94], ir.[field95], ir.[field96], ir.[field97], ir.[field98], ir.[field99], ir.[field100]
FROM [tmp_import_reports] ir
LEFT JOIN [reports] r ON r.[report_id] = ir.[report_id]
WHERE r.[report_id] IS NULL
    AND ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id
    AND ir.[status] <> 'D';
