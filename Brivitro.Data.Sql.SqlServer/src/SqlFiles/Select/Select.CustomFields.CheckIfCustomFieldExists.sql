-- How many custom fields have the title @title.
SELECT COUNT(*)
FROM [custom_fields] cf
WHERE cf.[title] = @title;
