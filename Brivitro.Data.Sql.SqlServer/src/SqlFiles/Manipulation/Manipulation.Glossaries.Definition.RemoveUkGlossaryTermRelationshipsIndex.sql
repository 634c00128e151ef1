-- Drops the unique key of the relationships between terms (a source, a destination and a kind once), when it is
-- there, so that relationships can be changed one by one.
IF EXISTS (SELECT 1 FROM sys.indexes WHERE [name] = N'UK_glossary_term_relationships'
    AND [object_id] = OBJECT_ID(N'glossary_term_relationships'))
    DROP INDEX [UK_glossary_term_relationships] ON [glossary_term_relationships];
