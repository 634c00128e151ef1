-- The data processes of a processor (by id and type), in their order.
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
WHERE dp.[processor_id] = @processor_id
    AND dp.[processor_type] = @processor_type
ORDER BY dp.[process_order], dp.[process_id];
