-- Adds a lookup to the documentation @database_id (the caller reads its id next).
INSERT INTO [lookups] ([database_id], [name], [title], [created_by], [modified_by], [workflow_status_id])
VALUES (@database_id, @name, @title, @created_by, @modified_by, ISNULL(@workflow_status_id, 0));
