-- Saves a data process as an import finds it again.
UPDATE [data_processes]
SET [name] = @name,
    [external_id] = @external_id,
    [script] = @script,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = @description_search,
    [language] = @language,
    [linked_source_id] = @linked_source_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [process_id] = @process_id;
