-- Saves how an area's diagram draws a relation.
UPDATE [erd_links]
SET [show_label] = @show_label,
    [show_join_condition] = @show_join_condition,
    [hidden] = @hidden,
    [link_style] = @link_style,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [area_id] = @area_id
    AND [relation_id] = @relation_id;
