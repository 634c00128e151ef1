-- Whether a value the column holds in a custom field linked to a classificator's field slot is one of the values that
-- switch off profiling of the slot's values (both are comma-separated lists, compared trimmed).
SELECT CAST(CASE WHEN EXISTS (
    SELECT 1
    FROM (
        SELECT [column_id],
            [field1], [field2], [field3], [field4], [field5], [field6], [field7], [field8], [field9], [field10],
            [field11], [field12], [field13], [field14], [field15], [field16], [field17], [field18], [field19],
            [field20], [field21], [field22], [field23], [field24], [field25], [field26], [field27], [field28],
            [field29], [field30], [field31], [field32], [field33], [field34], [field35], [field36], [field37],
            [field38], [field39], [field40], [field41], [field42], [field43], [field44], [field45], [field46],
            [field47], [field48], [field49], [field50], [field51], [field52], [field53], [field54], [field55],
            [field56], [field57], [field58], [field59], [field60], [field61], [field62], [field63], [field64],
            [field65], [field66], [field67], [field68], [field69], [field70], [field71], [field72], [field73],
            [field74], [field75], [field76], [field77], [field78], [field79], [field80], [field81], [field82],
            [field83], [field84], [field85], [field86], [field87], [field88], [field89], [field90], [field91],
            [field92], [field93], [field94], [field95], [field96], [field97], [field98], [field99], [field100]
        FROM [columns]
        WHERE [column_id] = @column_id
    ) c
    UNPIVOT ([value] FOR [field_name] IN (
        [field1], [field2], [field3], [field4], [field5], [field6], [field7], [field8], [field9], [field10],
        [field11], [field12], [field13], [field14], [field15], [field16], [field17], [field18], [field19],
        [field20], [field21], [field22], [field23], [field24], [field25], [field26], [field27], [field28],
        [field29], [field30], [field31], [field32], [field33], [field34], [field35], [field36], [field37],
        [field38], [field39], [field40], [field41], [field42], [field43], [field44], [field45], [field46],
        [field47], [field48], [field49], [field50], [field51], [field52], [field53], [field54], [field55],
        [field56], [field57], [field58], [field59], [field60], [field61], [field62], [field63], [field64],
        [field65], [field66], [field67], [field68], [field69], [field70], [field71], [field72], [field73],
        [field74], [field75], [field76], [field77], [field78], [field79], [field80], [field81], [field82],
        [field83], [field84], [field85], [field86], [field87], [field88], [field89], [field90], [field91],
        [field92], [field93], [field94], [field95], [field96], [field97], [field98], [field99], [field100])) v
    INNER JOIN [custom_fields] f ON f.[field_name] = v.[field_name]
    INNER JOIN [classificators] k ON f.[custom_field_id] IN (k.[custom_field_1_id], k.[custom_field_2_id], k.[custom_field_3_id],
        k.[custom_field_4_id], k.[custom_field_5_id])
    CROSS APPLY (VALUES (k.[custom_field_1_id], k.[custom_field_1_profiling_values_disabled]),
        (k.[custom_field_2_id], k.[custom_field_2_profiling_values_disabled]),
        (k.[custom_field_3_id], k.[custom_field_3_profiling_values_disabled]),
        (k.[custom_field_4_id], k.[custom_field_4_profiling_values_disabled]),
        (k.[custom_field_5_id], k.[custom_field_5_profiling_values_disabled])) s ([custom_field_id], [values_disabled])
    WHERE s.[custom_field_id] = f.[custom_field_id]
        AND EXISTS (SELECT 1
            FROM STRING_SPLIT(v.[value], ',') cv
            INNER JOIN STRING_SPLIT(s.[values_disabled], ',') dv ON LTRIM(RTRIM(dv.[value])) = LTRIM(RTRIM(cv.[value]))
            WHERE LTRIM(RTRIM(cv.[value])) <> '')
) THEN 1 ELSE 0 END AS bit);
