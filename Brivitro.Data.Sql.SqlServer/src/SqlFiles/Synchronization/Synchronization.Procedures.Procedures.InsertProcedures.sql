-- Adds the staged procedures that match none in the repository (not those staged as deleted), with their custom
-- fields; their staged rows get the new ids in UpdateEmptyTmpProceduresProcedureId.
INSERT INTO [procedures] ([name], [schema], [title], [database_id], [description], [description_plain],
    [description_search], [description_source], [definition], [definition_checksum], [definition_parser_version],
    [definition_parser_sql_dialect], [language], [object_type], [subtype], [function_type], [dbms_creation_date],
    [dbms_last_modification_date], [status], [source], [update_id], [created_by], [modified_by], [exists_in_dbms],
    [synchronization_date], [synchronized_by], [external_id], [linked_source_id],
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
SELECT ip.[name], ip.[schema], ip.[title], @database_id, ip.[description], ip.[description_plain],
    LOWER(ip.[description_plain]), ip.[description_source], ip.[definition], ip.[definition_checksum], ip.[definition_parser_version],
    ip.[definition_parser_sql_dialect], ip.[language], ip.[object_type], ip.[subtype], ip.[function_type], ip.[dbms_creation_date],
    ip.[dbms_last_modification_date], ip.[status], 'DBMS', ip.[update_id], @created_by, @modified_by, 1,
    COALESCE(@server_time, GETDATE()), SUSER_SNAME(), ip.[external_id], ip.[linked_source_id],
    ip.[field1], ip.[field2], ip.[field3], ip.[field4], ip.[field5], ip.[field6], ip.[field7], ip.[field8], ip.[field9], ip.[field10],
    ip.[field11], ip.[field12], ip.[field13], ip.[field14], ip.[field15], ip.[field16], ip.[field17], ip.[field18], ip.[field19], ip.[field20],
    ip.[field21], ip.[field22], ip.[field23], ip.[field24], ip.[field25], ip.[field26], ip.[field27], ip.[field28], ip.[field29], ip.[field30],
    ip.[field31], ip.[field32], ip.[field33], ip.[field34], ip.[field35], ip.[field36], ip.[field37], ip.[field38], ip.[field39], ip.[field40],
    ip.[field41], ip.[field42], ip.[field43], ip.[field44], ip.[field45], ip.[field46], ip.[field47], ip.[field48], ip.[field49], ip.[field50],
    ip.[field51], ip.[field52], ip.[field53], ip.[field54], ip.[field55], ip.[field56], ip.[field57], ip.[field58], ip.[field59], ip.[field60],
    ip.[field61], ip.[field62], ip.[field63], ip.[field64], ip.[field65], ip.[field66], ip.[field67], ip.[field68], ip.[field69], ip.[field70],
    ip.[field71], ip.[field72], ip.[field73], ip.[field74], ip.[field75], ip.[field76], ip.[field77], ip.[field78], ip.[field79], ip.[field80],
    ip.[field81], ip.[field82], ip.[field83], ip.[field84], ip.[field85], ip.[field86], ip.[field87], ip.[field88], ip.[field89], ip.[field90],
    ip.[field91], ip.[field92], ip.[field93], ip.[field94], ip.[field95], ip.[field96], ip.[field97], ip.[field98], ip.[field99], ip.[field100]
FROM [tmp_import_procedures] ip
LEFT JOIN [procedures] p ON p.[procedure_id] = ip.[procedure_id]
WHERE p.[procedure_id] IS NULL
    AND ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id
    AND ip.[status] <> 'D';
