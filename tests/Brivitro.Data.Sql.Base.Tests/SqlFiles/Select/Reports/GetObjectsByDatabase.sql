SELECT report_id AS id, type AS object_type
FROM reports
WHERE database_id = @database_id
  AND (@type IS NULL OR type = @type)
  AND (@not_status IS NULL OR status <> @not_status)
ORDER BY report_id;
