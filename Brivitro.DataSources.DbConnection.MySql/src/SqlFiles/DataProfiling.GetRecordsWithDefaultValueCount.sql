-- Rows holding the default that information_schema gives for the column (a quoted text default unquoted);
-- a column without a default (or with NULL) has none.
SELECT COUNT(*)
FROM {@CUSTOM_PARAMETER_OBJECT_NAME}
WHERE ({@CUSTOM_PARAMETER_ROW_FILTER})
    AND CAST({@CUSTOM_PARAMETER_FIELD_NAME} AS CHAR) = (
        SELECT CASE
                WHEN c.COLUMN_DEFAULT LIKE '''%''' THEN REPLACE(SUBSTRING(c.COLUMN_DEFAULT, 2, CHAR_LENGTH(c.COLUMN_DEFAULT) - 2), '''''', '''')
                ELSE c.COLUMN_DEFAULT
            END
        FROM information_schema.COLUMNS AS c
        WHERE CONCAT('`', REPLACE(c.TABLE_SCHEMA, '`', '``'), '`.`', REPLACE(c.TABLE_NAME, '`', '``'), '`') = '{@CUSTOM_PARAMETER_OBJECT_NAME}'
            AND CONCAT('`', REPLACE(c.COLUMN_NAME, '`', '``'), '`') = '{@CUSTOM_PARAMETER_FIELD_NAME}'
            AND c.COLUMN_DEFAULT <> 'NULL')
