-- Removes the lists of most common values kept for the given columns.
DELETE FROM [column_values] WHERE [column_id] IN ({@CUSTOM_PARAMETER_IDS});
