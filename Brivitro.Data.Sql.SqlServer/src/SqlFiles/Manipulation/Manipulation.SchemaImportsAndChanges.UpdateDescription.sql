-- Saves a comment on one change row of the change log the caller names, with its author; the time it is saved at is
-- handed back in @description_date.
SET @description_date = GETDATE();

UPDATE {@CUSTOM_PARAMETER_TABLE_NAME}
SET [description] = @description,
    [description_by] = @description_by,
    [description_date] = @description_date
WHERE [id] = @id;
