-- The licence record of the login.
SELECT TOP (1) [license_id]
FROM [licenses]
WHERE [login] = @login
    AND ISNULL([deleted], 0) = 0
ORDER BY [license_id];
