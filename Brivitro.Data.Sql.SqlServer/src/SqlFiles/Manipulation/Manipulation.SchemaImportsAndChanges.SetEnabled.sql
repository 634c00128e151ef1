-- Turns the tracking of schema imports and changes on (the SCHEMA_IMPORTS_AND_CHANGES row of the configuration).
IF EXISTS (SELECT 1 FROM [configuration] WHERE [key] = 'SCHEMA_IMPORTS_AND_CHANGES')
    UPDATE [configuration]
    SET [value] = 'TRUE', [modified_by] = @modified_by, [last_modification_date] = GETDATE()
    WHERE [key] = 'SCHEMA_IMPORTS_AND_CHANGES';
ELSE
    INSERT INTO [configuration] ([key], [value], [creation_date], [created_by], [last_modification_date], [modified_by])
    VALUES ('SCHEMA_IMPORTS_AND_CHANGES', 'TRUE', GETDATE(), @modified_by, GETDATE(), @modified_by);
