-- Adds an area with the title @title to the domain @domain_id, under the area @parent_area_id when it is given (the
-- caller reads its id next).
INSERT INTO [areas] ([title], [domain_id], [parent_area_id], [created_by], [modified_by], [workflow_status_id])
VALUES (@title, @domain_id, @parent_area_id, @created_by, @modified_by, ISNULL(@workflow_status_id, 0));
