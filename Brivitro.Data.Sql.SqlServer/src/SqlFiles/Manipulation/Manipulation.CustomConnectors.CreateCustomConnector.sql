-- Stores a custom connector's file; the caller reads its id afterwards.
INSERT INTO [custom_connectors] ([document], [name], [type], [created_by], [modified_by])
VALUES (@document, @name, @type, @created_by, @modified_by);
