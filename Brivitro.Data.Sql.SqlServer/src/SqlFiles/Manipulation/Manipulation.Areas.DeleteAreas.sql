-- Deletes the given areas with their links, diagrams and permissions. An area under a deleted area moves up to that
-- area's parent (to the top of its domain when there is none).
WHILE EXISTS (SELECT 1 FROM [areas] c INNER JOIN [areas] p ON p.[area_id] = c.[parent_area_id]
    WHERE p.[area_id] IN ({@CUSTOM_PARAMETER_IDS}) AND c.[area_id] NOT IN ({@CUSTOM_PARAMETER_IDS}))
    UPDATE c
    SET [parent_area_id] = p.[parent_area_id], [last_modification_date] = GETDATE()
    FROM [areas] c
    INNER JOIN [areas] p ON p.[area_id] = c.[parent_area_id]
    WHERE p.[area_id] IN ({@CUSTOM_PARAMETER_IDS}) AND c.[area_id] NOT IN ({@CUSTOM_PARAMETER_IDS});

DELETE FROM [area_links] WHERE [area_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [erd_nodes_columns] WHERE [area_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [erd_nodes] WHERE [area_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [erd_links] WHERE [area_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [erd_post_its] WHERE [area_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [permissions] WHERE [object_type] = N'AREA' AND [database_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [areas] WHERE [area_id] IN ({@CUSTOM_PARAMETER_IDS});
