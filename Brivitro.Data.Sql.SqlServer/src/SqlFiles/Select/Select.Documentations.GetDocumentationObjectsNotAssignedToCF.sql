-- The documentations of the kind the caller names (GLOSSARY for glossaries, DATABASE for the others) that have no value
-- in the custom field (its column is named by the caller).
SELECT d.[database_id] AS [Value]
FROM [databases] d
WHERE ISNULL(d.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
    AND CASE WHEN d.[type] = 'GLOSSARY' THEN 'GLOSSARY' ELSE 'DATABASE' END = '{@CUSTOM_PARAMETER_DB_TYPE}'
