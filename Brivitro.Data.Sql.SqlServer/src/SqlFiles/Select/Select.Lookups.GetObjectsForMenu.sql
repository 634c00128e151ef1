-- Every lookup for the menu, with its documentation.
SELECT l.[lookup_id] AS [id],
    N'LOOKUP' AS [object_type],
    l.[name],
    l.[name] AS [base_name],
    l.[title],
    l.[description_plain],
    l.[workflow_status_id],
    d.[database_id],
    d.[title] AS [database_title],
    d.[class] AS [database_class],
    d.[type] AS [database_type],
    d.[dbms_version] AS [database_dbms_version],
    d.[multiple_schemas] AS [database_multiple_schemas],
    d.[show_schema] AS [database_show_schema],
    d.[show_schema_override] AS [database_show_schema_override]
FROM [lookups] l
INNER JOIN [databases] d ON d.[database_id] = l.[database_id]
ORDER BY d.[title], l.[name];
