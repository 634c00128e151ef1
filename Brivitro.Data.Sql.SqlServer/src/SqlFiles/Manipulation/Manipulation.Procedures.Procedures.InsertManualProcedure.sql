-- Adds a procedure (or function, or another object kept with the procedures) that a user describes by hand; the
-- caller reads its id afterwards.
INSERT INTO [procedures] ([database_id], [schema], [name], [title], [description], [description_plain],
    [description_search], [object_type], [definition], [status], [function_type], [exists_in_dbms], [subtype],
    [language], [source], [created_by], [modified_by])
VALUES (@database_id, @schema, @name, @title, @description, @description_search,
    LOWER(@description_search), @object_type, @definition, @status, @function_type, @exists_in_DBMS, @subtype,
    @language, @source, @created_by, @modified_by);
