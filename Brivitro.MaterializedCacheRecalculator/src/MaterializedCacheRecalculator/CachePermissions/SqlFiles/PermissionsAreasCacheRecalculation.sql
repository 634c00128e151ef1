-- Permissions on each area: those on its domain, and the roles held on the area itself or on an area above it
-- (object type AREA). Reads the domain cache, so it runs after the domain recalculation.
DELETE FROM [cache_permissions_areas_full];

WITH [role_flags] AS (
    -- the permission flags of each role: 1 where the role holds the action of the flag's name in capitals
    SELECT ra.[role_id],
        MAX(CASE WHEN ra.[action_code] = 'WEB_ACCESS' THEN 1 ELSE 0 END) AS [web_access],
        MAX(CASE WHEN ra.[action_code] = 'DOCUMENTATION_VIEW' THEN 1 ELSE 0 END) AS [documentation_view],
        MAX(CASE WHEN ra.[action_code] = 'DOCUMENTATION_EDIT' THEN 1 ELSE 0 END) AS [documentation_edit],
        MAX(CASE WHEN ra.[action_code] = 'COMMUNITY_VIEW' THEN 1 ELSE 0 END) AS [community_view],
        MAX(CASE WHEN ra.[action_code] = 'COMMUNITY_EDIT' THEN 1 ELSE 0 END) AS [community_edit],
        MAX(CASE WHEN ra.[action_code] = 'SOURCE_CONNECTION_VIEW' THEN 1 ELSE 0 END) AS [source_connection_view],
        MAX(CASE WHEN ra.[action_code] = 'PROFILING_VIEW_DISTRIBUTION' THEN 1 ELSE 0 END) AS [profiling_view_distribution],
        MAX(CASE WHEN ra.[action_code] = 'PROFILING_VIEW_DATA' THEN 1 ELSE 0 END) AS [profiling_view_data],
        MAX(CASE WHEN ra.[action_code] = 'SCRIPTS_VIEW' THEN 1 ELSE 0 END) AS [scripts_view],
        MAX(CASE WHEN ra.[action_code] = 'AI_DESCRIPTION_GENERATE' THEN 1 ELSE 0 END) AS [ai_description_generate],
        MAX(CASE WHEN ra.[action_code] = 'SCHEMA_CHANGES_VIEW' THEN 1 ELSE 0 END) AS [schema_changes_view],
        MAX(CASE WHEN ra.[action_code] = 'ADMIN' THEN 1 ELSE 0 END) AS [admin],
        MAX(CASE WHEN ra.[action_code] = 'HISTORY_VIEW' THEN 1 ELSE 0 END) AS [history_view],
        MAX(CASE WHEN ra.[action_code] = 'BADGE' THEN 1 ELSE 0 END) AS [badge],
        MAX(CASE WHEN ra.[action_code] = 'MANAGE_EXTERNAL_QUERIES' THEN 1 ELSE 0 END) AS [manage_external_queries]
    FROM [role_actions] ra
    GROUP BY ra.[role_id]
),
[grants] AS (
    -- roles given to a user, directly or through a group the user belongs to
    SELECT p.[user_id], p.[object_type], p.[database_id] AS [object_id], p.[role_id]
    FROM [permissions] p
    WHERE p.[user_id] IS NOT NULL
    UNION ALL
    SELECT uug.[user_id], p.[object_type], p.[database_id], p.[role_id]
    FROM [permissions] p
    INNER JOIN [users_user_groups] uug ON uug.[user_group_id] = p.[user_group_id]
),
[area_tree] AS (
    -- each area with itself and every area above it
    SELECT a.[area_id], a.[area_id] AS [ancestor_id], a.[parent_area_id]
    FROM [areas] a
    UNION ALL
    SELECT t.[area_id], p.[area_id], p.[parent_area_id]
    FROM [area_tree] t
    INNER JOIN [areas] p ON p.[area_id] = t.[parent_area_id]
),
[sources] AS (
    SELECT d.[user_id], a.[area_id] AS [object_id], d.[web_access], d.[documentation_view], d.[documentation_edit],
        d.[community_view], d.[community_edit], d.[source_connection_view], d.[profiling_view_distribution],
        d.[profiling_view_data], d.[scripts_view], d.[ai_description_generate], d.[schema_changes_view],
        d.[admin], d.[history_view], d.[badge], d.[manage_external_queries]
    FROM [cache_permissions_domains_full] d
    INNER JOIN [areas] a ON a.[domain_id] = d.[object_id]
    UNION ALL
    SELECT g.[user_id] AS [user_id], up.[area_id] AS [object_id], rf.[web_access], rf.[documentation_view],
        rf.[documentation_edit], rf.[community_view], rf.[community_edit], rf.[source_connection_view],
        rf.[profiling_view_distribution], rf.[profiling_view_data], rf.[scripts_view],
        rf.[ai_description_generate], rf.[schema_changes_view], rf.[admin], rf.[history_view], rf.[badge],
        rf.[manage_external_queries]
    FROM [grants] g
    INNER JOIN [area_tree] up ON up.[ancestor_id] = g.[object_id]
    INNER JOIN [role_flags] rf ON rf.[role_id] = g.[role_id]
    WHERE g.[object_type] = 'AREA'
)
INSERT INTO [cache_permissions_areas_full] ([user_id], [object_id], [web_access], [documentation_view], [documentation_edit], [community_view],
    [community_edit], [source_connection_view], [profiling_view_distribution], [profiling_view_data],
    [scripts_view], [ai_description_generate], [schema_changes_view], [admin], [history_view], [badge],
    [manage_external_queries], [creation_date])
SELECT s.[user_id], s.[object_id],
    MAX(s.[web_access]),
    MAX(s.[documentation_view]),
    MAX(s.[documentation_edit]),
    MAX(s.[community_view]),
    MAX(s.[community_edit]),
    MAX(s.[source_connection_view]),
    MAX(s.[profiling_view_distribution]),
    MAX(s.[profiling_view_data]),
    MAX(s.[scripts_view]),
    MAX(s.[ai_description_generate]),
    MAX(s.[schema_changes_view]),
    MAX(s.[admin]),
    MAX(s.[history_view]),
    MAX(s.[badge]),
    MAX(s.[manage_external_queries]),
    GETDATE()
FROM [sources] s
GROUP BY s.[user_id], s.[object_id]
OPTION (MAXRECURSION 0);

DELETE FROM [cache_permissions_areas];

INSERT INTO [cache_permissions_areas] ([user_id], [object_id], [creation_date])
SELECT [user_id], [object_id], GETDATE()
FROM [cache_permissions_areas_full]
WHERE [documentation_view] = 1;
