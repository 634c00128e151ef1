SELECT MAX(import_date) FROM reports_usage_imports WHERE database_id = @database_id;
