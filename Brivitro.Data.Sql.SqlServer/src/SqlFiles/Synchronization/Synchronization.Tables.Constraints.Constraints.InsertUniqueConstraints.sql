-- Adds the unique constraints that the import stages for its tables and that their table does not hold by that name yet
-- (a deleted one counts: UpdateUniqueConstraints brings it back), with their custom fields.
INSERT INTO [unique_constraints] ([name], [table_id], [source], [primary_key], [status], [temp_sync_status], [description],
    [disabled], [update_id], [created_by], [modified_by],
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
SELECT iuc.[name], t.[table_id], 'DBMS', ISNULL(iuc.[primary_key], 0), 'A', 0, iuc.[description],
    iuc.[disabled], @update_id, @created_by, @modified_by,
    iuc.[field1], iuc.[field2], iuc.[field3], iuc.[field4], iuc.[field5], iuc.[field6], iuc.[field7], iuc.[field8], iuc.[field9], iuc.[field10],
    iuc.[field11], iuc.[field12], iuc.[field13], iuc.[field14], iuc.[field15], iuc.[field16], iuc.[field17], iuc.[field18], iuc.[field19], iuc.[field20],
    iuc.[field21], iuc.[field22], iuc.[field23], iuc.[field24], iuc.[field25], iuc.[field26], iuc.[field27], iuc.[field28], iuc.[field29], iuc.[field30],
    iuc.[field31], iuc.[field32], iuc.[field33], iuc.[field34], iuc.[field35], iuc.[field36], iuc.[field37], iuc.[field38], iuc.[field39], iuc.[field40],
    iuc.[field41], iuc.[field42], iuc.[field43], iuc.[field44], iuc.[field45], iuc.[field46], iuc.[field47], iuc.[field48], iuc.[field49], iuc.[field50],
    iuc.[field51], iuc.[field52], iuc.[field53], iuc.[field54], iuc.[field55], iuc.[field56], iuc.[field57], iuc.[field58], iuc.[field59], iuc.[field60],
    iuc.[field61], iuc.[field62], iuc.[field63], iuc.[field64], iuc.[field65], iuc.[field66], iuc.[field67], iuc.[field68], iuc.[field69], iuc.[field70],
    iuc.[field71], iuc.[field72], iuc.[field73], iuc.[field74], iuc.[field75], iuc.[field76], iuc.[field77], iuc.[field78], iuc.[field79], iuc.[field80],
    iuc.[field81], iuc.[field82], iuc.[field83], iuc.[field84], iuc.[field85], iuc.[field86], iuc.[field87], iuc.[field88], iuc.[field89], iuc.[field90],
    iuc.[field91], iuc.[field92], iuc.[field93], iuc.[field94], iuc.[field95], iuc.[field96], iuc.[field97], iuc.[field98], iuc.[field99], iuc.[field100]
FROM [tmp_import_unique_constraints] iuc
INNER JOIN [tables] t ON iuc.[object_name] = t.[name]
    AND COALESCE(iuc.[object_schema], '') = COALESCE(t.[schema], '')
    AND (iuc.[object_type] IS NULL OR iuc.[object_type] = t.[object_type])
    AND iuc.[database_id] = t.[database_id]
LEFT JOIN [unique_constraints] uc ON iuc.[name] = uc.[name]
    AND t.[table_id] = uc.[table_id]
WHERE iuc.[update_id] = @update_id
    AND iuc.[database_id] = @database_id
    AND uc.[unique_constraint_id] IS NULL
    AND t.[update_id] = @update_id;
