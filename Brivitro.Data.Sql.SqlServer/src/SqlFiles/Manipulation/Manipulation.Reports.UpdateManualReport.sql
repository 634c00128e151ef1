-- Updates a report described by hand; its definition and location change only when the caller asks for it.
UPDATE [reports]
SET [schema] = @schema,
    [name] = @name,
    [external_id] = @external_id,
    [title] = @title,
    [subtype] = @type,
    [definition] = CASE WHEN @update_definition = 1 THEN @definition ELSE [definition] END,
    [location] = CASE WHEN @update_location = 1 THEN @location ELSE [location] END,
    [source] = @source,
    [url] = @url,
    [embed_url] = @embed_url,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [report_id] = @report_id;
