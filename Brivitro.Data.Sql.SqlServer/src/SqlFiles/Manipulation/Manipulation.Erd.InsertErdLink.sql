-- Keeps how an area's diagram draws a relation, when it keeps nothing for it yet (the caller updates it afterwards).
INSERT INTO [erd_links] ([area_id], [relation_id], [show_label], [show_join_condition], [hidden], [link_style],
    [created_by], [modified_by])
SELECT @area_id, @relation_id, @show_label, @show_join_condition, @hidden, @link_style, @created_by, @modified_by
WHERE NOT EXISTS (SELECT 1 FROM [erd_links] l WHERE l.[area_id] = @area_id AND l.[relation_id] = @relation_id);
