-- The columns of a table or report (by its object type) that a column data flow can start or end at, leaving out those
-- of the given status when one is given.
SELECT c.[column_id],
    c.[name],
    c.[title],
    c.[path],
    c.[level],
    c.[item_type],
    c.[datatype],
    c.[ordinal_position],
    c.[status],
    @object_id AS [object_id],
    @object_type AS [object_type]
FROM [columns] c
WHERE ((@object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}) AND c.[table_id] = @object_id)
        OR (@object_type IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}) AND c.[report_id] = @object_id))
    AND (@not_status IS NULL OR ISNULL(c.[status], 'A') <> @not_status)
ORDER BY c.[ordinal_position], c.[column_id];
