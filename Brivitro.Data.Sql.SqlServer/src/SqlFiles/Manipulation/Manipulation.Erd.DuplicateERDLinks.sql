-- Copies how one area's diagram draws its relations to another area.
INSERT INTO [erd_links] ([area_id], [relation_id], [label_pos_x], [label_pos_y], [show_label], [hidden], [link_style],
    [show_join_condition], [created_by], [modified_by])
SELECT @new_area_id, l.[relation_id], l.[label_pos_x], l.[label_pos_y], l.[show_label], l.[hidden], l.[link_style],
    l.[show_join_condition], @modified_by, @modified_by
FROM [erd_links] l
WHERE l.[area_id] = @old_area_id;
