-- Puts back the unique key of the relationships between terms (a source, a destination and a kind once) when it is
-- not there; fails, so the caller rolls back, when the relationships break it.
IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE [name] = N'UK_glossary_term_relationships'
    AND [object_id] = OBJECT_ID(N'glossary_term_relationships'))
    CREATE UNIQUE INDEX [UK_glossary_term_relationships]
        ON [glossary_term_relationships] ([source_term_id], [destination_term_id], [type_id]);
