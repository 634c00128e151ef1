-- A data process.
SELECT dp.[process_id],
    dp.[processor_id],
    dp.[processor_type],
    dp.[name],
    dp.[description],
    dp.[description_plain],
    dp.[description_search],
    dp.[script],
    dp.[external_id],
    dp.[linked_source_id],
    dp.[process_order],
    dp.[block_edit],
    dp.[source],
    dp.[lineage_source],
    dp.[language]
FROM [data_processes] dp
WHERE dp.[process_id] = @process_id;
