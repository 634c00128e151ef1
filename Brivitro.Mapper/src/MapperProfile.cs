/*
 * Registers AutoMapper maps between the Entity Framework entity classes and the model objects the
 * rest of the program works with. The constructor adds every map, and AutoMapper reads them when
 * its configuration is built from this profile. Members that are not configured are matched by
 * name. Data held on related entities, such as an area's Domain or a term's Database, is copied
 * into flat fields on the model object. ReverseMap, where used, also registers the opposite
 * direction.
 */
using AutoMapper;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.UserConnections;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.PersonalSettings;
using Brivitro.Model.Data.Tables.Triggers;
using TermObject = Brivitro.Model.Data.Glossary.TermObject;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

namespace Brivitro.Mapper
{
    public class MapperProfile : Profile
    {
        public MapperProfile()
        {
            // Menu entries for areas take Id from AreaId and Type from the related Domain entity,
            // so that entity is read while mapping.
            CreateMap<Areas, AreaForMenuObject>()
                .ForMember(s => s.Id, conf => conf.MapFrom(d => d.AreaId))
                .ForMember(s => s.Type, conf => conf.MapFrom(d => d.Domain.Type))
                .ReverseMap();

            // Same Domain-based Type as the menu map; the other members are matched by name.
            CreateMap<Areas, AreaObject>()
                .ForMember(s => s.Type, conf => conf.MapFrom(d => d.Domain.Type))
                .ReverseMap();

            // ParentObjectType does not come from the link row; it is the text form of
            // ObjectType.Area, so every area link reports an area as its parent. There is no
            // ReverseMap, so a LinkedObject cannot be mapped back to an AreaLinks row.
            CreateMap<AreaLinks, Model.Data.Common.Objects.LinkedObject>()
                .ForMember(s => s.ParentId, conf => conf.MapFrom(d => d.AreaId))
                .ForMember(s => s.LinkedObjectId, conf => conf.MapFrom(d => d.ObjectId))
                .ForMember(s => s.LinkedObjectType, conf => conf.MapFrom(d => d.ObjectType))
                .ForMember(s => s.ParentObjectType, conf => conf.MapFrom(d => ObjectType.Area.TypeToString()));

            // Mirrors the area link map with DomainId as parent and the Domain enum value as the
            // fixed parent type, so area and domain links share the same LinkedObject shape.
            CreateMap<DomainLinks, Model.Data.Common.Objects.LinkedObject>()
                .ForMember(s => s.ParentId, conf => conf.MapFrom(d => d.DomainId))
                .ForMember(s => s.LinkedObjectId, conf => conf.MapFrom(d => d.ObjectId))
                .ForMember(s => s.LinkedObjectType, conf => conf.MapFrom(d => d.ObjectType))
                .ForMember(s => s.ParentObjectType, conf => conf.MapFrom(d => ObjectType.Domain.TypeToString()));

            // The only configured rename is DomainId to Id; the other members are matched by name
            // in both directions.
            CreateMap<Domains, DomainObjectWithoutDescription>()
                .ForMember(s => s.Id, conf => conf.MapFrom(d => d.DomainId))
                .ReverseMap();

            // IncludeBase makes this map inherit the configuration of the map above, so
            // DomainObject also gets Id from DomainId without restating it.
            CreateMap<Domains, DomainObject>()
                .IncludeBase<Domains, DomainObjectWithoutDescription>()
                .ReverseMap();

            // A database record appears here as a glossary whose DocumentationId is the
            // DatabaseId; the other members are matched by name.
            CreateMap<Databases, GlossaryObject>()
                .ForMember(s => s.DocumentationId, conf => conf.MapFrom(d => d.DatabaseId))
                .ReverseMap();

            // Plain name-matched map in both directions, with no renamed members.
            CreateMap<Databases, DocumentationForMenuObject>()
                .ReverseMap();

            // Flattens the term's Type and Database navigation properties into prefixed fields, so
            // those related entities are read when this map is used. There is no ReverseMap, so
            // edits to a TermObject are not mapped back through this profile.
            CreateMap<GlossaryTerms, TermObject>()
                .ForMember(s => s.TypeId, conf => conf.MapFrom(d => d.TypeId))
                .ForMember(s => s.TypeTitle, conf => conf.MapFrom(d => d.Type.Title))
                .ForMember(s => s.TypeSort, conf => conf.MapFrom(d => d.Type.Sort))
                .ForMember(s => s.TypeIconId, conf => conf.MapFrom(d => d.Type.IconId))
                .ForMember(s => s.DatabaseId, conf => conf.MapFrom(d => d.DatabaseId))
                .ForMember(s => s.DatabaseTitle, conf => conf.MapFrom(d => d.Database.Title))
                .ForMember(s => s.DatabaseType, conf => conf.MapFrom(d => d.Database.Type))
                .ForMember(s => s.DatabaseClass, conf => conf.MapFrom(d => d.Database.Class))
                .ForMember(s => s.DatabaseShowSchema, conf => conf.MapFrom(d => d.Database.ShowSchema))
                .ForMember(s => s.DatabaseShowSchemaOverride, conf => conf.MapFrom(d => d.Database.ShowSchemaOverride))
                .ForMember(s => s.DatabaseClass, conf => conf.MapFrom(d => d.Database.Class));

            // Menu entries for terms always get ObjectType "TERM" whatever the source holds, and
            // Id comes from TermId. Ignored members such as Schema, Status and Source are not
            // filled, so they keep whatever value the destination already has.
            CreateMap<GlossaryTerms, TermForMenuObject>()
                .ForMember(s => s.DatabaseId, conf => conf.MapFrom(d => d.DatabaseId))
                .ForMember(s => s.DatabaseType, conf => conf.MapFrom(d => d.Database.Type))
                .ForMember(s => s.DatabaseClass, conf => conf.MapFrom(d => d.Database.Class))
                .ForMember(s => s.DatabaseDBMSVersion, conf => conf.MapFrom(d => d.Database.DbmsVersion))
                .ForMember(s => s.DatabaseTitle, conf => conf.MapFrom(d => d.Database.Title))
                .ForMember(s => s.DatabaseMultipleSchemas, conf => conf.MapFrom(d => d.Database.MultipleSchemas))
                .ForMember(s => s.DatabaseShowSchema, conf => conf.MapFrom(d => d.Database.ShowSchema))
                .ForMember(s => s.DatabaseShowSchemaOverride, conf => conf.MapFrom(d => d.Database.ShowSchemaOverride))
                .ForMember(s => s.DbmsLastModificationDate, conf => conf.MapFrom(d => d.Database.LastModificationDate))
                .ForMember(s => s.BaseName, conf => conf.Ignore())
                .ForMember(s => s.ObjectType, conf => conf.MapFrom(d => "TERM"))
                .ForMember(s => s.Subtype, conf => conf.Ignore())
                .ForMember(s => s.Id, conf => conf.MapFrom(d => d.TermId))
                .ForMember(s => s.Schema, conf => conf.Ignore())
                .ForMember(s => s.Status, conf => conf.Ignore())
                .ForMember(s => s.Source, conf => conf.Ignore())
                .ForMember(s => s.SynchronizationDate, conf => conf.Ignore())
                .ForMember(s => s.ExternalId, conf => conf.Ignore())
                .ForMember(s => s.DbmsLastModificationDate, conf => conf.Ignore())
                .ForMember(s => s.WorkflowStatusId, conf => conf.MapFrom(d => d.WorkflowStatusId))
                .ForMember(s => s.TypeId, conf => conf.MapFrom(d => d.TypeId))
                .ForMember(s => s.TypeTitle, conf => conf.MapFrom(d => d.Type.Title))
                .ForMember(s => s.TypeIconId, conf => conf.MapFrom(d => d.Type.IconId));

            // These maps have no member configuration; properties are matched purely by name in
            // both directions. Columns maps to two different destination types, and which one is
            // produced depends on the destination type the caller asks for.
            CreateMap<TmpChangesHistory, ChangesHistory>().ReverseMap();
            CreateMap<Columns, ColumnProfiledDataObject>().ReverseMap();
            CreateMap<ColumnProfile, ColumnProfileObject>().ReverseMap();
            CreateMap<ColumnValues, ColumnValuesDataObject>().ReverseMap();
            CreateMap<Columns, ColumnValuesDataObject>().ReverseMap();
            CreateMap<TablesStats, TableStatsRowCountDataObject>().ReverseMap();
            CreateMap<ColumnProfiledDataObject, ColumnsProfilingHistory>().ReverseMap();

            // Only Name comes from the connection row itself, from DatabaseName; the other
            // configured fields are taken from the related Database record. Several are renamed on
            // the way, for example PerspectiveName becomes Perspective and ParseSql becomes
            // ParseSQL.
            CreateMap<UserConnections, PersonalSettingsObject>()
                .ForMember(s => s.Name, conf => conf.MapFrom(d => d.DatabaseName))
                .ForMember(s => s.Type, conf => conf.MapFrom(d => d.Database.Type))
                .ForMember(s => s.Class, conf => conf.MapFrom(d => d.Database.Class))
                .ForMember(s => s.Title, conf => conf.MapFrom(d => d.Database.Title))
                .ForMember(s => s.Description, conf => conf.MapFrom(d => d.Database.Description))
                .ForMember(s => s.DbmsVersion, conf => conf.MapFrom(d => d.Database.DbmsVersion))
                .ForMember(s => s.Perspective, conf => conf.MapFrom(d => d.Database.PerspectiveName))
                .ForMember(s => s.IsCustomConnector, conf => conf.MapFrom(d => d.Database.IsCustomConnector))
                .ForMember(s => s.CustomConnectorFilePath, conf => conf.MapFrom(d => d.Database.CustomConnectorFilePath))
                .ForMember(s => s.CustomConnectorId, conf => conf.MapFrom(d => d.Database.CustomConnectorId))
                .ForMember(s => s.SSHConnectionDetailsJson,
                    conf => conf.MapFrom(d => d.Database.SshConnectionDetails))
                .ForMember(s => s.AppendOnlyImport, conf => conf.MapFrom(d => d.Database.AppendOnlyImport))
                .ForMember(s => s.ImportAutomaticLineage,
                    conf => conf.MapFrom(d => d.Database.ImportAutomaticLineage))
                .ForMember(s => s.ParseSQL, conf => conf.MapFrom(d => d.Database.ParseSql))
                .ForMember(s => s.ImportBasicStatistics,
                    conf => conf.MapFrom(d => d.Database.ImportBasicStatistics))
                .ForMember(s => s.ImportReportsUsage, conf => conf.MapFrom(d => d.Database.ImportReportsUsage))
                .ForMember(s => s.ImportCopyHistory, conf => conf.MapFrom(d => d.Database.ImportCopyHistory))
                .ReverseMap();
            
            // SslCipher and Filter are ignored, so mapping onto an existing UserConnections object
            // leaves them unchanged. The other configured members are renames, such as KeyPath to
            // SslKeyPath and SSHConnectionDetailsJson to SshConnectionDetails.
            CreateMap<UserPersonalSettings, UserConnections>()
                .ForMember(s => s.SslCipher, conf => conf.Ignore())
                .ForMember(s => s.SslKeyPath, conf => conf.MapFrom(d => d.KeyPath))
                .ForMember(s => s.SslCertPath, conf => conf.MapFrom(d => d.CertPath))
                .ForMember(s => s.SslCaPath, conf => conf.MapFrom(d => d.CAPath))
                .ForMember(s => s.SslType, conf => conf.MapFrom(d => d.SSLType))
                .ForMember(s => s.PerspectiveName, conf => conf.MapFrom(d => d.Perspective))
                .ForMember(s => s.SshConnectionDetails, conf => conf.MapFrom(d => d.SSHConnectionDetailsJson))
                .ForMember(s => s.Filter, conf => conf.Ignore());

            // WhenRun checks Before first, then After, then InsteadOf, and the first true flag
            // wins. For example, Before false and After true gives "After". Both Before and After
            // true gives "Before". If all three flags are false, WhenRun is null.
            CreateMap<Triggers, TriggerObject>()
                .ForMember(s => s.WhenRun,
                    conf => conf.MapFrom(d => d.Before ? "Before"
                        : d.After ? "After"
                        : d.InsteadOf ? "Instead Of"
                        : null))
                .ReverseMap();
        }
    }
}
