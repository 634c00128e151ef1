-- Marks the repository as connected to the web catalog: the program reads the PORTAL_CONNECTED row of the
-- configuration, whatever its value.
IF NOT EXISTS (SELECT 1 FROM [configuration] WHERE [key] = 'PORTAL_CONNECTED')
    INSERT INTO [configuration] ([key], [value], [creation_date], [created_by], [last_modification_date], [modified_by])
    VALUES ('PORTAL_CONNECTED', 'TRUE', GETDATE(), SUSER_SNAME(), GETDATE(), SUSER_SNAME());
