-- Whether the repository is connected to the web catalog: its configuration holds the PORTAL_CONNECTED row.
SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [configuration] WHERE [key] = 'PORTAL_CONNECTED') THEN 1 ELSE 0 END AS bit);
