-- Adds a key that a user defines on a table, active, with the given custom fields (the caller's column and value
-- lists); keys keep no title of their own. The caller reads its id afterwards.
INSERT INTO [unique_constraints] ([table_id], [name], [description], [primary_key], [disabled], [status], [source],
    [created_by], [modified_by]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS})
VALUES (@table_id, @name, @description, @primary_key, @disabled, 'A', 'USER',
    @created_by, @modified_by
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS_VALUES});
