-- The address of the web catalog.
SELECT [value]
FROM [configuration]
WHERE [key] = 'PORTAL_URL';
