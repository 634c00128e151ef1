/*
 * Configures AutoMapper maps from the entity models to the steward hub models: glossary terms and
 * columns that are offered as link suggestions, and lookups that carry a Counter. The suggestion
 * link rows reuse the term and column maps through IncludeMembers. The three specialised lookup
 * models inherit the base lookup map through IncludeBase and replace only how Counter is computed.
 * Every map also registers its inverse with ReverseMap.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Mapper;

public class StewardHubProfile : Profile
{
    public StewardHubProfile()
    {
        // Flattens the term's type and owning database into single fields, so Id comes from TermId
        // and the documentation id comes from Database.DatabaseId.
        CreateMap<GlossaryTerms, TermForLinkingSuggestion>()
            .ForMember(x => x.Id, conf => conf.MapFrom(d => d.TermId))
            .ForMember(x => x.TypeTitle, conf => conf.MapFrom(d => d.Type.Title))
            .ForMember(x => x.ObjectDocumentationId, conf => conf.MapFrom(d => d.Database.DatabaseId))
            .ForMember(x => x.ObjectDocumentationTitle, conf => conf.MapFrom(d => d.Database.Title))
            .ReverseMap();

        // IncludeMembers maps the destination from the nested Term through the GlossaryTerms map
        // above, so a link row yields the same fields as its term.
        CreateMap<SuggestionsLookupsTermLinks, TermForLinkingSuggestion>()
            .IncludeMembers(x => x.Term)
            .ReverseMap();

        // Each Object field takes its value from Table when Table is set and from Report
        // otherwise. For example, a column with Table null and Report set gets ObjectId from
        // Report.ReportId and its documentation fields from Report.Database.
        CreateMap<Columns, ColumnForLinkingSuggestion>()
            .ForMember(x => x.Id, conf => conf.MapFrom(d => d.ColumnId))
            .ForMember(x => x.Subtype, conf => conf.MapFrom(d => d.ItemType))
            .ForMember(x => x.ObjectName, conf => conf.MapFrom(d => d.Table == null ? d.Report.Name : d.Table.Name))
            .ForMember(x => x.ObjectTitle, conf => conf.MapFrom(d => d.Table == null ? d.Report.Title : d.Table.Title))
            .ForMember(x => x.ObjectSchema, conf => conf.MapFrom(d => d.Table == null ? d.Report.Schema : d.Table.Schema))
            .ForMember(x => x.ObjectId, conf => conf.MapFrom(d => d.Table == null ? d.Report.ReportId : d.Table.TableId))
            .ForMember(x => x.ObjectType, conf => conf.MapFrom(d => d.Table == null ? d.Report.ObjectType : d.Table.ObjectType))
            .ForMember(x => x.ObjectSubtype, conf => conf.MapFrom(d => d.Table == null ? d.Report.Subtype : d.Table.Subtype))
            .ForMember(x => x.ObjectSource, conf => conf.MapFrom(d => d.Table == null ? d.Report.Source : d.Table.Source))
            .ForMember(x => x.ObjectStatus, conf => conf.MapFrom(d => d.Table == null ? d.Report.Status : d.Table.Status))
            .ForMember(x => x.ObjectDocumentationId, conf => conf.MapFrom(d => d.Table == null ? d.Report.Database.DatabaseId : d.Table.Database.DatabaseId))
            .ForMember(x => x.ObjectDocumentationTitle, conf => conf.MapFrom(d => d.Table == null ? d.Report.Database.Title : d.Table.Database.Title))
            .ForMember(x => x.ObjectDocumentationClass, conf => conf.MapFrom(d => d.Table == null ? d.Report.Database.Class : d.Table.Database.Class))
            .ForMember(x => x.ObjectDocumentationType, conf => conf.MapFrom(d => d.Table == null ? d.Report.Database.Type : d.Table.Database.Type))
            .ForMember(x => x.ObjectDocumentationShowSchema, conf => conf.MapFrom(d => d.Table == null ? d.Report.Database.ShowSchema : d.Table.Database.ShowSchema))
            .ForMember(x => x.ObjectDocumentationShowSchemaOverride, conf => conf.MapFrom(d => d.Table == null ? d.Report.Database.ShowSchemaOverride : d.Table.Database.ShowSchemaOverride))
            .ReverseMap();

        // Builds on the Columns map above in the same way that the term link map builds on the
        // term map.
        CreateMap<SuggestionsLookupsColumnLinks, ColumnForLinkingSuggestion>()
            .IncludeMembers(x => x.Column)
            .ReverseMap();

        // The Counter expression below captures this local. While it is null, Counter maps to 0.
        // Otherwise Counter is the count stored for the lookup's id, or 0 when that id has no
        // entry.
        Dictionary<int, int> counter = null;
        CreateMap<Lookups, LookupForStewardHub>()
            .ForMember(x => x.Id, conf => conf.MapFrom(d => d.LookupId))
            .ForMember(x => x.DatabaseType, conf => conf.MapFrom(d => d.Database.Type))
            .ForMember(x => x.DatabaseClass, conf => conf.MapFrom(d => d.Database.Class))
            .ForMember(x => x.DatabaseTitle, conf => conf.MapFrom(d => d.Database.Title))
            .ForMember(x => x.DatabaseName, conf => conf.MapFrom(d => d.Database.Name))
            .ForMember(x => x.Host, conf => conf.MapFrom(d => d.Database.Host))
            .ForMember(x => x.DatabaseMultipleSchemas, conf => conf.MapFrom(d => d.Database.MultipleSchemas))
            .ForMember(x => x.DatabaseDatabaseShowSchema, conf => conf.MapFrom(d => d.Database.ShowSchema))
            .ForMember(x => x.DatabaseShowSchemaOverride, conf => conf.MapFrom(d => d.Database.ShowSchemaOverride))
            .ForMember(x => x.Counter, conf => conf.MapFrom(d => counter == null ? 0 : counter.GetValueOrDefault(d.LookupId)))
            .ReverseMap();

        // Counter counts column suggestions that have no decision yet (Approved is null) and whose
        // column has no lookup assigned. For example, with three suggestions, one already approved
        // and one whose column has a LookupId, Counter is 1.
        CreateMap<Lookups, LookupWithColumnLinksSuggestionsForStewardHub>()
            .IncludeBase<Lookups, LookupForStewardHub>()
            .ForMember(x => x.Counter, conf => conf.MapFrom(d => d.SuggestionsLookupsColumnLinks.Count(s => s.Approved == null && s.Column.LookupId == null)))
            .ReverseMap();

        // Counts undecided term suggestions, but skips any term that already has a glossary
        // mapping to this lookup with ObjectType "LOOKUP".
        CreateMap<Lookups, LookupWithTermLinksSuggestionsForStewardHub>()
            .IncludeBase<Lookups, LookupForStewardHub>()
            .ForMember(x => x.Counter, conf => conf.MapFrom(d => d.SuggestionsLookupsTermLinks.Count(s => s.Approved == null && !s.Term.GlossaryMappings.Any(m => m.ObjectId == d.LookupId && m.ObjectType == "LOOKUP"))))
            .ReverseMap();

        // Counts the lookup's values whose Status equals the one-character string "R".
        CreateMap<Lookups, LookupWithValuesForReviewForStewardHub>()
            .IncludeBase<Lookups, LookupForStewardHub>()
            .ForMember(x => x.Counter, conf => conf.MapFrom(d => d.LookupsValues.Count(x => x.Status == 'R'.ToString())))
            .ReverseMap();
    }
}
