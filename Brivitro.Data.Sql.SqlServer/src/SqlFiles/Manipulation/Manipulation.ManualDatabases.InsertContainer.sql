-- Adds a documentation described by hand (name and host MANUAL until UpdateContainerName gives it its own name); the
-- caller reads its id afterwards.
INSERT INTO [databases] ([title], [type], [class], [name], [host], [created_by], [modified_by])
VALUES (@title, @type, @class, 'MANUAL', 'MANUAL', @created_by, @modified_by);
