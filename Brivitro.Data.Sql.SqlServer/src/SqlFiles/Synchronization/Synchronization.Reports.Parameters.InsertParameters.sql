-- Adds the staged parameters of the reports of this update that match none in the repository, active and with their
-- custom fields; their staged rows get the new ids in UpdateEmptyTmpParametersParameterId.
INSERT INTO [parameters] ([report_id], [name], [ordinal_position], [parameter_mode], [description],
    [description_source], [datatype], [status], [source], [temp_sync_status], [data_length], [update_id], [created_by],
    [modified_by],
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
SELECT r.[report_id], ipar.[name], ipar.[ordinal_position], ipar.[parameter_mode], ipar.[description],
    ipar.[description_source], ipar.[datatype], 'A', 'DBMS', 0, ipar.[data_length], @update_id, @created_by,
    @modified_by,
    ipar.[field1], ipar.[field2], ipar.[field3], ipar.[field4], ipar.[field5], ipar.[field6], ipar.[field7], ipar.[field8], ipar.[field9], ipar.[field10],
    ipar.[field11], ipar.[field12], ipar.[field13], ipar.[field14], ipar.[field15], ipar.[field16], ipar.[field17], ipar.[field18], ipar.[field19], ipar.[field20],
    ipar.[field21], ipar.[field22], ipar.[field23], ipar.[field24], ipar.[field25], ipar.[field26], ipar.[field27], ipar.[field28], ipar.[field29], ipar.[field30],
    ipar.[field31], ipar.[field32], ipar.[field33], ipar.[field34], ipar.[field35], ipar.[field36], ipar.[field37], ipar.[field38], ipar.[field39], ipar.[field40],
    ipar.[field41], ipar.[field42], ipar.[field43], ipar.[field44], ipar.[field45], ipar.[field46], ipar.[field47], ipar.[field48], ipar.[field49], ipar.[field50],
    ipar.[field51], ipar.[field52], ipar.[field53], ipar.[field54], ipar.[field55], ipar.[field56], ipar.[field57], ipar.[field58], ipar.[field59], ipar.[field60],
    ipar.[field61], ipar.[field62], ipar.[field63], ipar.[field64], ipar.[field65], ipar.[field66], ipar.[field67], ipar.[field68], ipar.[field69], ipar.[field70],
    ipar.[field71], ipar.[field72], ipar.[field73], ipar.[field74], ipar.[field75], ipar.[field76], ipar.[field77], ipar.[field78], ipar.[field79], ipar.[field80],
    ipar.[field81], ipar.[field82], ipar.[field83], ipar.[field84], ipar.[field85], ipar.[field86], ipar.[field87], ipar.[field88], ipar.[field89], ipar.[field90],
    ipar.[field91], ipar.[field92], ipar.[field93], ipar.[field94], ipar.[field95], ipar.[field96], ipar.[field97], ipar.[field98], ipar.[field99], ipar.[field100]
FROM [tmp_import_parameters] ipar
INNER JOIN [reports] r ON ipar.[report_id] = r.[report_id]
LEFT JOIN [parameters] par ON ipar.[parameter_id] = par.[parameter_id]
WHERE par.[parameter_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND r.[update_id] = @update_id;
