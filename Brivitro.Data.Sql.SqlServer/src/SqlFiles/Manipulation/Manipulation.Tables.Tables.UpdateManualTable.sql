-- Saves a table described by hand; its definition and location change only when the caller asks for it, its url and
-- embed url only when the caller gives them.
UPDATE [tables]
SET [schema] = @schema,
    [name] = @name,
    [external_id] = @external_id,
    [title] = @title,
    [url] = ISNULL(@url, [url]),
    [embed_url] = ISNULL(@embed_url, [embed_url]),
    [subtype] = @type,
    [definition] = CASE WHEN @update_definition = 1 THEN @definition ELSE [definition] END,
    [location] = CASE WHEN @update_location = 1 THEN @location ELSE [location] END,
    [source] = @source,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_id] = @table_id;
