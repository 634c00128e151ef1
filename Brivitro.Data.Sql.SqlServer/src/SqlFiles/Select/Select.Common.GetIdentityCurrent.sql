-- The last identity of the named table.
SELECT IDENT_CURRENT(@table_name);
