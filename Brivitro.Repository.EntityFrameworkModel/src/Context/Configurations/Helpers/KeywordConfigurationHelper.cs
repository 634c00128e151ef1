/*
 * Shared mapping for every entity type derived from KeywordTerm: it binds the four glossary term
 * properties to their snake_case result columns. Callers invoke it inside their own Entity<T>
 * callback, and they still have to set a key or call HasNoKey themselves.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Helpers
{
    static class KeywordConfigurationHelper
    {
        public static void ConfigureKeywordTerm<T>(this EntityTypeBuilder<T> keywordColumnEntityTypeBuilder) where T : KeywordTerm
        {
            keywordColumnEntityTypeBuilder.Property(e => e.GlossaryTermId).HasColumnName("glossary_term_id");
            keywordColumnEntityTypeBuilder.Property(e => e.GlossaryTermTitle).HasColumnName("glossary_term_title");
            // The property name and the column name differ here, because GlossaryIconId reads the
            // icon column of the term type.
            keywordColumnEntityTypeBuilder.Property(e => e.GlossaryIconId).HasColumnName("glossary_term_type_icon_id");
            keywordColumnEntityTypeBuilder.Property(e => e.GlossaryTypeTitle).HasColumnName("glossary_term_type_title");
        }
    }
}
