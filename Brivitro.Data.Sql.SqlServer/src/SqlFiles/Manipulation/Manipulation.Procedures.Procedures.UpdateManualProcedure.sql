-- Saves a procedure described by hand; its language and definition change only when the caller asks for it.
UPDATE [procedures]
SET [schema] = @schema,
    [name] = @name,
    [title] = @title,
    [subtype] = @type,
    [language] = CASE WHEN @update_language = 1 THEN @language ELSE [language] END,
    [definition] = CASE WHEN @update_definition = 1 THEN @definition ELSE [definition] END,
    [source] = @source,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [procedure_id] = @procedure_id;
