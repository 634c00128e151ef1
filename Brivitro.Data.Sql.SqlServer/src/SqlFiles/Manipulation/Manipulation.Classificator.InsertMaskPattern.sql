-- Adds a pattern to a classification mask (a LIKE pattern, for the given data types, matched against names, titles or
-- descriptions as flagged); the caller reads its id afterwards.
INSERT INTO [classificator_masks] ([mask_name], [mask], [data_types], [is_column], [is_title], [is_description],
    [created_by], [modified_by])
VALUES (@mask_name, @pattern, @data_types, @is_column, ISNULL(@is_title, 0), ISNULL(@is_description, 0),
    @created_by, @modified_by);
