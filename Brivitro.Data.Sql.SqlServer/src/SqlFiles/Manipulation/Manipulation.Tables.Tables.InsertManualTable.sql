-- Adds a table (or view, or another object kept with the tables) that a user describes by hand, active and of the
-- given source; the caller reads its id afterwards.
INSERT INTO [tables] ([name], [schema], [external_id], [database_id], [object_type], [title], [location], [url],
    [embed_url], [subtype], [definition], [status], [source], [created_by], [modified_by])
VALUES (@name, @schema, @external_id, @database_id, @object_type, @title, @location, @url,
    @embed_url, @type, @definition, 'A', @source, @created_by, @modified_by);
