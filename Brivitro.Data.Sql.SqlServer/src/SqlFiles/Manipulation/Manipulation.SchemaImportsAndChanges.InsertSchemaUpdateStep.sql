-- Records a step of an import with its starting status; the caller reads its id afterwards.
INSERT INTO [schema_update_steps] ([update_id], [name], [status], [created_by], [modified_by])
VALUES (@update_id, @name, @status, @created_by, @modified_by);
