-- Saves a report's title, description (with its plain and searchable forms) and the given custom fields; reports keep
-- no workflow status of their own.
UPDATE [reports]
SET [title] = @title,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = LOWER(@description_plain),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [report_id] = @report_id;
