-- Adds the documentation's description of the dependency between the two objects, with its position in the list of
-- what the one uses or of what the other is used by (the other position NULL).
INSERT INTO [dependencies_descriptions] ([database_id], [referencing_server], [referencing_database], [referencing_schema],
    [referencing_name], [referencing_type], [referenced_server], [referenced_database], [referenced_schema], [referenced_name],
    [referenced_type], [description], [ordinal_position_uses], [ordinal_position_used_by], [created_by], [modified_by])
VALUES (@database_id, @referencing_server, @referencing_database, @referencing_schema,
    @referencing_name, @referencing_type, @referenced_server, @referenced_database, @referenced_schema, @referenced_name,
    @referenced_type, @description, @ordinal_position_uses, @ordinal_position_used_by, @created_by, @modified_by);
