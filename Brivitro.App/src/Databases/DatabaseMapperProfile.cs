/*
 * Converts a synchronization row into a Database with AutoMapper: members with matching names copy
 * over, two typed members are turned into text, and custom fields are left out.
 */
using AutoMapper;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.App.Databases
{
    public class DatabaseMapperProfile: Profile
    {
        public DatabaseMapperProfile()
        {
            CreateMap<DatabaseSyncRow, Database>()
                .ForMember(dest => dest.ObjectType, opt => opt.MapFrom(src => src.ObjectType.TypeToString()))
                .ForMember(dest => dest.SqlDialect, opt => opt.MapFrom(src => src.SqlDialect.ToString()))
                .ForMember(dest => dest.CustomFields, opt => opt.Ignore());
        }
    }
}
