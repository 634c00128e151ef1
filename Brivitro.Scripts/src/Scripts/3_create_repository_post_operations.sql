-- After the structure and the sample documentation are in place: the version row records its installation.
UPDATE [version]
SET [installation_date] = GETDATE(), [installed_by] = SUSER_SNAME()
WHERE [installation_date] IS NULL;
GO
