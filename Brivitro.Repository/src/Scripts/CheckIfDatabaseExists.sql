-- How many databases of the server have the name that the caller formats into the text (quotes doubled).
SELECT COUNT(*) FROM [sys].[databases] WHERE [name] = N'{0}';
