-- The parameters of a procedure or report (by its object type) that a column data flow can start or end at, leaving out
-- those of the given status when one is given.
SELECT pa.[parameter_id] AS [column_id],
    pa.[name],
    pa.[parameter_mode],
    pa.[datatype],
    pa.[ordinal_position],
    pa.[status],
    @object_id AS [object_id],
    @object_type AS [object_type]
FROM [parameters] pa
WHERE ((@object_type IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}) AND pa.[procedure_id] = @object_id)
        OR (@object_type IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}) AND pa.[report_id] = @object_id))
    AND (@not_status IS NULL OR ISNULL(pa.[status], 'A') <> @not_status)
ORDER BY pa.[ordinal_position], pa.[parameter_id];
