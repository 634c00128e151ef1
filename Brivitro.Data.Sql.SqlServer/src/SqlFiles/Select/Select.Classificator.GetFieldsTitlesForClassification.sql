-- The titles taken by custom fields and by the field slots of classificators, which a new field slot cannot take.
SELECT cf.[title] AS [field_name]
FROM [custom_fields] cf
WHERE cf.[title] IS NOT NULL
UNION
SELECT s.[field_name]
FROM [classificators] k
CROSS APPLY (VALUES (k.[custom_field_1_name]), (k.[custom_field_2_name]), (k.[custom_field_3_name]),
    (k.[custom_field_4_name]), (k.[custom_field_5_name])) s ([field_name])
WHERE s.[field_name] IS NOT NULL;
