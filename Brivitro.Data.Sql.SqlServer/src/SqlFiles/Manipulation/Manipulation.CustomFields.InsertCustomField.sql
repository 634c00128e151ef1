-- Adds a custom field (the caller reads its id next).
INSERT INTO [custom_fields] ([ordinal_position], [field_name], [title], [code], [description],
    [table_visibility], [procedure_visibility], [column_visibility], [relation_visibility], [key_visibility],
    [trigger_visibility], [parameter_visibility], [documentation_visibility], [term_visibility], [lookup_visibility],
    [lookup_value_visibility], [report_visibility], [domain_visibility], [column_lineage_visibility], [area_visibility],
    [type], [definition], [format], [custom_field_class_id], [created_by], [modified_by], [pinned])
VALUES (@ordinal_position, @field_name, @title, @code, @description,
    @table_visibility, @procedure_visibility, @column_visibility, @relation_visibility, @key_visibility,
    @trigger_visibility, @parameter_visibility, @documentation_visibility, @term_visibility, @lookup_visibility,
    @lookup_value_visibility, @report_visibility, @domain_visibility, @column_lineage_visibility, @area_visibility,
    @type, @definition, @format, @custom_field_class_id, @created_by, @modified_by, ISNULL(@pinned, 0));
