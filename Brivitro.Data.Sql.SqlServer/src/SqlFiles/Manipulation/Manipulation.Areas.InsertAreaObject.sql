-- Adds an area with its description and custom fields (the caller reads its id next).
INSERT INTO [areas] ([domain_id], [parent_area_id], [title], [erd_link_style], [erd_show_types], [erd_show_nullable],
    [created_by], [modified_by], [description], [description_plain], [description_search], [workflow_status_id]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS})
VALUES (@domain_id, @parent_area_id, @title, @erd_link_style, @erd_show_types, ISNULL(@erd_show_nullable, 0),
    @created_by, @modified_by, @description, @description_plain, @description_search, ISNULL(@workflow_status_id, 0)
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS_VALUES});
