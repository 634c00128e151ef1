SELECT [current].documentation_id, [current].object_id, [current].object_type,
       NULL AS element_id, NULL AS element_type,
       CASE WHEN LOWER([current].name) LIKE '%' || LOWER(@word) || '%' ESCAPE '\' THEN 1 ELSE 0 END AS found_in_name,
       CASE WHEN LOWER([current].title) LIKE '%' || LOWER(@word) || '%' ESCAPE '\' THEN 1 ELSE 0 END AS found_in_title
       {@CUSTOM_PARAMETER_CUSTOM_FIELDS_COLUMNS}
FROM objects AS [current]
WHERE [current].object_type IN ({@CUSTOM_PARAMETER_TYPES})
  AND (@custom_fields_only = 0
       AND (LOWER([current].name) LIKE '%' || LOWER(@word) || '%' ESCAPE '\'
            OR LOWER([current].title) LIKE '%' || LOWER(@word) || '%' ESCAPE '\')
       {@CUSTOM_PARAMETER_CUSTOM_FIELDS_CONDITION});
