-- Adds a report that a user describes by hand (active, of the given source); the caller reads its id afterwards.
INSERT INTO [reports] ([name], [schema], [external_id], [database_id], [object_type], [title], [location], [subtype],
    [definition], [status], [source], [created_by], [modified_by], [url], [embed_url])
VALUES (@name, @schema, @external_id, @database_id, @object_type, @title, @location, @type,
    @definition, 'A', @source, @created_by, @modified_by, @url, @embed_url);
