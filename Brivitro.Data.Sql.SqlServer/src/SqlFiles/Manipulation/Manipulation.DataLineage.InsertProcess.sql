-- Adds a data process of a processor (the object it belongs to); the caller reads its id afterwards.
INSERT INTO [data_processes] ([name], [external_id], [processor_type], [processor_id], [source], [lineage_source], [script],
    [description], [description_plain], [description_search], [language], [linked_source_id], [block_edit],
    [process_order], [status], [created_by], [modified_by])
VALUES (@name, @external_id, @processor_type, @processor_id, @source, @lineage_source, @script,
    @description, @description_plain, @description_search, @language, @linked_source_id, ISNULL(@block_edit, 0),
    @process_order, 'A', @created_by, @modified_by);
