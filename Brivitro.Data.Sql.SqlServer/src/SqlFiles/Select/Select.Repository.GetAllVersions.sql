-- Every version the repository went through, newest first.
SELECT [version_entry_id], [version], [update], [release], [stable], [installation_date], [installed_by]
FROM [version]
ORDER BY [version] DESC, [update] DESC, [release] DESC;
