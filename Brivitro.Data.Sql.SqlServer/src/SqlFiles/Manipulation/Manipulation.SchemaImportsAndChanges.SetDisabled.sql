-- Turns the tracking of schema imports and changes off (the SCHEMA_IMPORTS_AND_CHANGES row of the configuration).
IF EXISTS (SELECT 1 FROM [configuration] WHERE [key] = 'SCHEMA_IMPORTS_AND_CHANGES')
    UPDATE [configuration]
    SET [value] = 'FALSE', [modified_by] = @modified_by, [last_modification_date] = GETDATE()
    WHERE [key] = 'SCHEMA_IMPORTS_AND_CHANGES';
ELSE
    INSERT INTO [configuration] ([key], [value], [creation_date], [created_by], [last_modification_date], [modified_by])
    VALUES ('SCHEMA_IMPORTS_AND_CHANGES', 'FALSE', GETDATE(), @modified_by, GETDATE(), @modified_by);
