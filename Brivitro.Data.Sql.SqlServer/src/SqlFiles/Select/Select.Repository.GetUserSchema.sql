-- The default schema of the user.
SELECT SCHEMA_NAME();
