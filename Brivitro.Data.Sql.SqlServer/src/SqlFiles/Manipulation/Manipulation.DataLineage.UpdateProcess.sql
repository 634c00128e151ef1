-- Saves a data process; its source, lineage source and edit block stay when none is given.
UPDATE [data_processes]
SET [name] = @name,
    [external_id] = @external_id,
    [script] = @script,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = @description_search,
    [linked_source_id] = @linked_source_id,
    [process_order] = @process_order,
    [source] = ISNULL(@source, [source]),
    [lineage_source] = ISNULL(@lineage_source, [lineage_source]),
    [block_edit] = ISNULL(@block_edit, [block_edit]),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [process_id] = @process_id;
