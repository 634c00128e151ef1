-- Clears the ids staged for the column pairs of this documentation's update (before the staged pairs themselves).
DELETE sirc
FROM [tmp_staging_import_relations_columns] sirc
INNER JOIN [tmp_import_relations_columns] irc ON sirc.[tmp_import_relation_column_id] = irc.[id]
WHERE irc.[database_id] = @database_id
    AND irc.[update_id] = @update_id;
