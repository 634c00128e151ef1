-- Permissions on the whole repository: the flags of the roles each user holds on the repository (object type
-- REPOSITORY), and the users who may view the documentation.
DELETE FROM [cache_permissions_repository_full];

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
[sources] AS (
    SELECT g.[user_id] AS [user_id], rf.[web_access], rf.[documentation_view], rf.[documentation_edit],
        rf.[community_view], rf.[community_edit], rf.[source_connection_view], rf.[profiling_view_distribution],
        rf.[profiling_view_data], rf.[scripts_view], rf.[ai_description_generate], rf.[schema_changes_view],
        rf.[admin], rf.[history_view], rf.[badge], rf.[manage_external_queries]
    FROM [grants] g
    INNER JOIN [role_flags] rf ON rf.[role_id] = g.[role_id]
    WHERE g.[object_type] = 'REPOSITORY'
)
INSERT INTO [cache_permissions_repository_full] ([user_id], [web_access], [documentation_view], [documentation_edit], [community_view], [community_edit],
    [source_connection_view], [profiling_view_distribution], [profiling_view_data], [scripts_view],
    [ai_description_generate], [schema_changes_view], [admin], [history_view], [badge],
    [manage_external_queries], [creation_date])
SELECT s.[user_id],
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
GROUP BY s.[user_id];

DELETE FROM [cache_permissions_repository];

INSERT INTO [cache_permissions_repository] ([user_id], [creation_date])
SELECT [user_id], GETDATE()
FROM [cache_permissions_repository_full]
WHERE [documentation_view] = 1;
