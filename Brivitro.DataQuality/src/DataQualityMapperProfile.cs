/*
 * Declares AutoMapper maps that turn rule-instance, rule-definition and repository object records
 * into the context and info objects used by failed-row, tested-row and instance query code,
 * pulling rule-level values through each instance's Rule reference.
 */
using AutoMapper;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Models.QueriesProviders;
using Brivitro.Repository.EntityFrameworkModel.Models;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.DataQuality;

public class DataQualityMapperProfile : Profile
{
    /// <summary>
    /// AutoMapper reads these maps when the profile is added to its configuration.
    /// </summary>
    public DataQualityMapperProfile()
    {
        // Failed rows are saved only when the instance asks for it and its rule also allows it;
        // for example, SaveFailedRows true with SavingFailedRowsEnabled false maps to false.
        // DefinitionType comes from the rule, not the instance.
        CreateMap<DqRuleInstances, FailedRowsQueryProviderContext>()
            .ForMember(dest => dest.SaveFailedRows, opt => opt.MapFrom(src => src.SaveFailedRows && src.Rule.SavingFailedRowsEnabled))
            .ForMember(dest => dest.FailedRowsLimit, opt => opt.MapFrom(src => src.FailedRowsLimit))
            .ForMember(dest => dest.FailedRowsColumnsId, opt => opt.MapFrom(src => src.FailedRowsColumnsId))
            .ForMember(dest => dest.FailedRowsColumnsAdditional, opt => opt.MapFrom(src => src.FailedRowsColumnsAdditional))
            .ForMember(dest => dest.FailedRowsColumnsSorting, opt => opt.MapFrom(src => src.FailedRowsColumnsSorting))
            .ForMember(dest => dest.DefinitionType, opt => opt.MapFrom(src => src.Rule.Type));

        // Every member here maps from the source member with the same name.
        CreateMap<RuleInstanceObjectRepositoryData, InstanceQueryProcessingObjectInfo>()
            .ForMember(dest => dest.ColumnName, opt => opt.MapFrom(src => src.ColumnName))
            .ForMember(dest => dest.ColumnId, opt => opt.MapFrom(src => src.ColumnId))
            .ForMember(dest => dest.TableName, opt => opt.MapFrom(src => src.TableName))
            .ForMember(dest => dest.TableSchema, opt => opt.MapFrom(src => src.TableSchema))
            .ForMember(dest => dest.DatabaseType, opt => opt.MapFrom(src => src.DatabaseType));
        
        // Two members change name here: Definition becomes RuleDefinition and Name becomes
        // RuleName, so renaming either side means updating these lines.
        CreateMap<DqRuleDefinitions, InstanceQueryProcessingDefinitionInfo>()
            .ForMember(dest => dest.ClrFunctionName, opt => opt.MapFrom(src => src.ClrFunctionName))
            .ForMember(dest => dest.LikePattern, opt => opt.MapFrom(src => src.LikePattern))
            .ForMember(dest => dest.RuleDefinition, opt => opt.MapFrom(src => src.Definition))
            .ForMember(dest => dest.RuleName, opt => opt.MapFrom(src => src.Name))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Type));

        // Rule type and tested-row count definition are read from the instance's rule, while the
        // instance's own FilterSql is carried as InstanceFilter.
        CreateMap<DqRuleInstances, NumberOfTestedRowsQueryProviderContext>()
            .ForMember(dest => dest.DefinitionType, opt => opt.MapFrom(src => src.Rule.Type))
            .ForMember(dest => dest.TestedRowsCountDefinition, opt => opt.MapFrom(src => src.Rule.TestedRowsCountDefinition))
            .ForMember(dest => dest.InstanceFilter, opt => opt.MapFrom(src => src.FilterSql));
    }
}
