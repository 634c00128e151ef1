-- Adds the staged tables that match none in the repository (not those staged as deleted), with their custom fields;
-- their staged rows get the new ids in UpdateEmptyTmpTablesTableId.
INSERT INTO [tables] ([name], [schema], [external_id], [database_id], [description], [description_plain],
    [description_search], [description_source], [definition], [definition_checksum], [definition_parser_version],
    [definition_parser_sql_dialect], [language], [object_type], [subtype], [dbms_creation_date],
    [dbms_last_modification_date], [status], [source], [update_id], [created_by], [modified_by], [title], [exists_in_dbms],
    [synchronization_date], [synchronized_by], [location], [url], [embed_url], [linked_source_id],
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
SELECT it.[name], it.[schema], it.[external_id], @database_id, it.[description], it.[description_plain],
    LOWER(it.[description_plain]), it.[description_source], it.[definition], it.[definition_checksum], it.[definition_parser_version],
    it.[definition_parser_sql_dialect], COALESCE(it.[language], 'SQL'), it.[object_type], it.[subtype], it.[dbms_creation_date],
    it.[dbms_last_modification_date], it.[status], 'DBMS', it.[update_id], @created_by, @modified_by, it.[title], 1,
    COALESCE(@server_time, GETDATE()), SUSER_SNAME(), it.[location], it.[url], it.[embed_url], it.[linked_source_id],
    it.[field1], it.[field2], it.[field3], it.[field4], it.[field5], it.[field6], it.[field7], it.[field8], it.[field9], it.[field10],
    it.[field11], it.[field12], it.[field13], it.[field14], it.[field15], it.[field16], it.[field17], it.[field18], it.[field19], it.[field20],
    it.[field21], it.[field22], it.[field23], it.[field24], it.[field25], it.[field26], it.[field27], it.[field28], it.[field29], it.[field30],
    it.[field31], it.[field32], it.[field33], it.[field34], it.[field35], it.[field36], it.[field37], it.[field38], it.[field39], it.[field40],
    it.[field41], it.[field42], it.[field43], it.[field44], it.[field45], it.[field46], it.[field47], it.[field48], it.[field49], it.[field50],
    it.[field51], it.[field52], it.[field53], it.[field54], it.[field55], it.[field56], it.[field57], it.[field58], it.[field59], it.[field60],
    it.[field61], it.[field62], it.[field63], it.[field64], it.[field65], it.[field66], it.[field67], it.[field68], it.[field69], it.[field70],
    it.[field71], it.[field72], it.[field73], it.[field74], it.[field75], it.[field76], it.[field77], it.[field78], it.[field79], it.[field80],
    it.[field81], it.[field82], it.[field83], it.[field84], it.[field85], it.[field86], it.[field87], it.[field88], it.[field89], it.[field90],
    it.[field91], it.[field92], it.[field93], it.[field94], it.[field95], it.[field96], it.[field97], it.[field98], it.[field99], it.[field100]
FROM [tmp_import_tables] it
LEFT JOIN [tables] t ON t.[table_id] = it.[table_id]
WHERE t.[table_id] IS NULL
    AND it.[database_id] = @database_id
    AND it.[update_id] = @update_id
    AND it.[status] <> 'D';
