-- Clears the table ids staged for the relations of this documentation's update (before the staged relations themselves).
DELETE irt
FROM [tmp_staging_import_relations_tables] irt
INNER JOIN [tmp_import_relations] ir ON irt.[tmp_import_relation_id] = ir.[id]
WHERE ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id;
