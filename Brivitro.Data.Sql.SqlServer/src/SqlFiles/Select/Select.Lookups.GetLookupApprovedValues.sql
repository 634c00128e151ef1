-- The first approved values of the lookup @lookup_id, as many as the caller asks for (the status is stored as the
-- character of the code of its state; 1 is approved).
SELECT TOP ({@CUSTOM_PARAMETER_NUMBER_OF_VALUES}) lv.[value]
FROM [lookups_values] lv
WHERE lv.[lookup_id] = @lookup_id
    AND UNICODE(lv.[status]) = 1
ORDER BY lv.[sort], lv.[value];
