/*
 * Configures AutoMapper to turn a Databases entity into a SchedulerDatabaseModel. It copies id,
 * title and host, parses the type and class strings into enum values, and takes login details from
 * a matching per-license user connection when one exists, else from the database row itself.
 */
using System.Linq;
using AutoMapper;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Scheduler
{
    public class SchedulerMapperProfile : Profile
    {
        public SchedulerMapperProfile()
        {
            // Every credential lambda below captures this local, and nothing here reassigns it, so
            // a user connection is chosen only when its LicenseId equals -1.
            int currentLicenseId = -1;
            // User, PasswordSaved and AuthenticationType each read the first connection with a
            // matching license and otherwise fall back to the entity's own fields. PasswordSaved
            // only reports whether the chosen password is non-empty. ObjectTypeEnum gets the
            // default value when the class lookup returns no value.
            CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Databases, SchedulerDatabaseModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Title))
                .ForMember(dest => dest.Host, opt => opt.MapFrom(src => src.Host))
                .ForMember(dest => dest.DatabaseType, opt => opt.MapFrom(src => SharedDatabaseTypeEnum.StringToType(src.Type)))
                .ForMember(dest => dest.DatabaseClass, opt => opt.MapFrom(src => SharedDatabaseClassEnum.StringToType(src.Class, true)))
                .ForMember(dest => dest.ObjectTypeEnum, opt => opt.MapFrom(src => SharedDatabaseClassEnum.GetDatabaseClassObjectType(SharedDatabaseClassEnum.StringToType(src.Class, true)).GetValueOrDefault()))
                .ForMember(dest => dest.User, opt =>
                  opt.MapFrom(src => src.UserConnections.Any(x => x.LicenseId == currentLicenseId) ? src.UserConnections.First(x => x.LicenseId == currentLicenseId).User : src.User))
                .ForMember(dest => dest.PasswordSaved, opt =>
                 opt.MapFrom(src => !string.IsNullOrEmpty(src.UserConnections.Any(x => x.LicenseId == currentLicenseId) ? src.UserConnections.First(x => x.LicenseId == currentLicenseId).Password : src.Password)))
                .ForMember(dest => dest.AuthenticationType, opt =>
                  opt.MapFrom(src => AuthenticationType.StringToType(src.UserConnections.Any(x => x.LicenseId == currentLicenseId) ? src.UserConnections.First(x => x.LicenseId == currentLicenseId).ConnectionType : src.ConnectionType)));
        }
    }
}
