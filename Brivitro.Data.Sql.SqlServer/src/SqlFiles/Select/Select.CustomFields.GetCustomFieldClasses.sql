-- The classes of custom fields, in their order.
SELECT cfc.[custom_field_class_id], cfc.[code], cfc.[name], cfc.[sort]
FROM [custom_field_classes] cfc
ORDER BY cfc.[sort], cfc.[name];
