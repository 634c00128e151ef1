-- Records which parser version and SQL dialect read the definitions of the procedures listed in the caller's
-- temporary table.
UPDATE p
SET [definition_parser_version] = tmp.[definition_parser_version],
    [definition_parser_sql_dialect] = tmp.[definition_parser_sql_dialect],
    [modified_by] = @modified_by
FROM [procedures] p
INNER JOIN {@CUSTOM_PARAMETER_TEMP_TABLE_NAME} tmp ON tmp.[procedure_id] = p.[procedure_id];
