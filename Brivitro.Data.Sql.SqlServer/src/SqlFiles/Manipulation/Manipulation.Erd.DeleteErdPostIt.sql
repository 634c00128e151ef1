-- Removes a note from its diagram.
DELETE FROM [erd_post_its] WHERE [post_it_id] = @post_it_id;
