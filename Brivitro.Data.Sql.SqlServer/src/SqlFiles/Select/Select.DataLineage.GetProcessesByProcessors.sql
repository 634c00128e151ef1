-- The data processes of the processors bulk-copied into #temp_processors (by id and type), in their order.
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
INNER JOIN #temp_processors tp ON tp.[processor_id] = dp.[processor_id] AND tp.[processor_type] = dp.[processor_type]
ORDER BY dp.[processor_id], dp.[process_order], dp.[process_id];
