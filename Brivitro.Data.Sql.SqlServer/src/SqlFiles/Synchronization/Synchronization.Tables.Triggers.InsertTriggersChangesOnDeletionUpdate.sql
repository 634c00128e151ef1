-- Logs a DELETED change for each trigger of the documentation that DeleteTriggers marked deleted in this update.
INSERT INTO [triggers_changes] ([database_id], [trigger_id], [table_id], [name], [before], [after], [instead_of],
    [on_insert], [on_update], [on_delete], [disabled], [definition], [type], [operation], [valid_to], [update_id])
SELECT @database_id, tr.[trigger_id], tr.[table_id], tr.[name], tr.[before], tr.[after], tr.[instead_of],
    tr.[on_insert], tr.[on_update], tr.[on_delete], tr.[disabled], tr.[definition], tr.[type], 'DELETED', GETDATE(), @update_id
FROM [triggers] tr
INNER JOIN [tables] t ON tr.[table_id] = t.[table_id]
WHERE tr.[update_id] = @update_id
    AND tr.[status] = 'D'
    AND t.[database_id] = @database_id;
