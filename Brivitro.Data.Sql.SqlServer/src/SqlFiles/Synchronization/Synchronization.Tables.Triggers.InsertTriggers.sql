-- Adds the staged triggers of this import's tables that match none in the repository (of object type TRIGGER), with
-- their custom fields.
INSERT INTO [triggers] ([name], [table_id], [before], [after], [instead_of], [on_insert], [on_update], [on_delete],
    [disabled], [status], [source], [temp_sync_status], [definition], [description], [update_id], [created_by], [modified_by],
    [type], [subtype],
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
SELECT itr.[name], t.[table_id], ISNULL(itr.[before], 0), ISNULL(itr.[after], 0), ISNULL(itr.[instead_of], 0),
    ISNULL(itr.[on_insert], 0), ISNULL(itr.[on_update], 0), ISNULL(itr.[on_delete], 0),
    ISNULL(itr.[disabled], 0), 'A', 'DBMS', 0, itr.[definition], itr.[description], @update_id, @created_by, @modified_by,
    'TRIGGER', itr.[subtype],
    itr.[field1], itr.[field2], itr.[field3], itr.[field4], itr.[field5], itr.[field6], itr.[field7], itr.[field8], itr.[field9], itr.[field10],
    itr.[field11], itr.[field12], itr.[field13], itr.[field14], itr.[field15], itr.[field16], itr.[field17], itr.[field18], itr.[field19], itr.[field20],
    itr.[field21], itr.[field22], itr.[field23], itr.[field24], itr.[field25], itr.[field26], itr.[field27], itr.[field28], itr.[field29], itr.[field30],
    itr.[field31], itr.[field32], itr.[field33], itr.[field34], itr.[field35], itr.[field36], itr.[field37], itr.[field38], itr.[field39], itr.[field40],
    itr.[field41], itr.[field42], itr.[field43], itr.[field44], itr.[field45], itr.[field46], itr.[field47], itr.[field48], itr.[field49], itr.[field50],
    itr.[field51], itr.[field52], itr.[field53], itr.[field54], itr.[field55], itr.[field56], itr.[field57], itr.[field58], itr.[field59], itr.[field60],
    itr.[field61], itr.[field62], itr.[field63], itr.[field64], itr.[field65], itr.[field66], itr.[field67], itr.[field68], itr.[field69], itr.[field70],
    itr.[field71], itr.[field72], itr.[field73], itr.[field74], itr.[field75], itr.[field76], itr.[field77], itr.[field78], itr.[field79], itr.[field80],
    itr.[field81], itr.[field82], itr.[field83], itr.[field84], itr.[field85], itr.[field86], itr.[field87], itr.[field88], itr.[field89], itr.[field90],
    itr.[field91], itr.[field92], itr.[field93], itr.[field94], itr.[field95], itr.[field96], itr.[field97], itr.[field98], itr.[field99], itr.[field100]
FROM [tmp_import_triggers] itr
INNER JOIN [tables] t ON itr.[table_id] = t.[table_id]
LEFT JOIN [triggers] tr ON itr.[trigger_id] = tr.[trigger_id]
WHERE itr.[update_id] = @update_id
    AND itr.[database_id] = @database_id
    AND tr.[trigger_id] IS NULL
    AND t.[update_id] = @update_id;
