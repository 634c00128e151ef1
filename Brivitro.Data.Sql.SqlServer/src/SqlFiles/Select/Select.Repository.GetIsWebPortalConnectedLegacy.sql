-- Whether the web catalog has used the repository, for repositories without the PORTAL_CONNECTED row: a sign-in
-- of the web catalog is recorded.
SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [sessions] WHERE [product] = 'WEB') THEN 1 ELSE 0 END AS bit);
