-- Adds an active data flow of a process to or from an object; the caller reads its id afterwards.
INSERT INTO [data_flows] ([process_id], [direction], [object_type], [object_id], [source], [lineage_source], [status],
    [created_by], [modified_by])
VALUES (@process_id, @direction, @object_type, @object_id, @source, @lineage_source, 'A', @created_by, @modified_by);
