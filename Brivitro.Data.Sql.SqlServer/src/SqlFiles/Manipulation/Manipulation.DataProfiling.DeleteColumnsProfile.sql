-- Removes the distributions kept for the given columns' values.
DELETE FROM [column_profile] WHERE [column_id] IN ({@CUSTOM_PARAMETER_IDS});
