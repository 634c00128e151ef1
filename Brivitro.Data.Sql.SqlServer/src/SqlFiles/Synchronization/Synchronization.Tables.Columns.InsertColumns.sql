-- Adds the staged columns of this import's tables that match none in the repository, with their custom fields.
INSERT INTO [columns] ([table_id], [name], [ordinal_position], [description], [description_source], [datatype], [status],
    [temp_sync_status], [primary_key], [data_length], [nullable], [default_value], [is_identity], [is_computed],
    [computed_formula], [default_def], [identity_def], [source], [update_id], [created_by], [modified_by], [path], [level],
    [item_type], [title], [external_id], [parent_external_id],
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
SELECT t.[table_id], ic.[name], ic.[ordinal_position], ic.[description], ic.[description_source], ic.[datatype], 'A',
    0, CASE WHEN ic.[constraint_type] = 'P' THEN 1 ELSE 0 END, ic.[data_length], ic.[nullable], ic.[default_value],
    ISNULL(ic.[is_identity], 0), ISNULL(ic.[is_computed], 0), ic.[computed_formula], ic.[default_def], ic.[identity_def],
    'DBMS', @update_id, @created_by, @modified_by, ic.[path], ISNULL(ic.[level], 0),
    ic.[item_type], ic.[title], ic.[external_id], ic.[parent_external_id],
    ic.[field1], ic.[field2], ic.[field3], ic.[field4], ic.[field5], ic.[field6], ic.[field7], ic.[field8], ic.[field9], ic.[field10],
    ic.[field11], ic.[field12], ic.[field13], ic.[field14], ic.[field15], ic.[field16], ic.[field17], ic.[field18], ic.[field19], ic.[field20],
    ic.[field21], ic.[field22], ic.[field23], ic.[field24], ic.[field25], ic.[field26], ic.[field27], ic.[field28], ic.[field29], ic.[field30],
    ic.[field31], ic.[field32], ic.[field33], ic.[field34], ic.[field35], ic.[field36], ic.[field37], ic.[field38], ic.[field39], ic.[field40],
    ic.[field41], ic.[field42], ic.[field43], ic.[field44], ic.[field45], ic.[field46], ic.[field47], ic.[field48], ic.[field49], ic.[field50],
    ic.[field51], ic.[field52], ic.[field53], ic.[field54], ic.[field55], ic.[field56], ic.[field57], ic.[field58], ic.[field59], ic.[field60],
    ic.[field61], ic.[field62], ic.[field63], ic.[field64], ic.[field65], ic.[field66], ic.[field67], ic.[field68], ic.[field69], ic.[field70],
    ic.[field71], ic.[field72], ic.[field73], ic.[field74], ic.[field75], ic.[field76], ic.[field77], ic.[field78], ic.[field79], ic.[field80],
    ic.[field81], ic.[field82], ic.[field83], ic.[field84], ic.[field85], ic.[field86], ic.[field87], ic.[field88], ic.[field89], ic.[field90],
    ic.[field91], ic.[field92], ic.[field93], ic.[field94], ic.[field95], ic.[field96], ic.[field97], ic.[field98], ic.[field99], ic.[field100]
FROM [tmp_import_columns] ic
INNER JOIN [tables] t ON ic.[table_id] = t.[table_id]
WHERE ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id
    AND ic.[column_id] IS NULL
    AND t.[update_id] = @update_id;
