/*
 * Adds eight app-level flags to IObjectTypeSupportShared, covering the schema tab, URL and embed
 * URL, script parsing and table-ID lookup, suggested and HTML descriptions, and history.
 */
using Brivitro.App.ObjectTypesSupport.Interfaces;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public interface IObjectTypeSupport : IObjectTypeSupportShared
    {
        bool HasSchemaTab { get; }
        bool HasURL { get; }
        bool HasEmbedURL { get; }
        bool CanGetTableIDsOnScript { get; }
        bool HasSuggestedDescriptions { get; }
        bool HasHtmlDescription { get; }
        bool HasHistory { get; }
        bool CanParseScript { get; }
    }
}
