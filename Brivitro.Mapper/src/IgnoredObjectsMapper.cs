/*
 * Configures AutoMapper conversions between IgnoredObjects and IgnoredObjectsExtended in both
 * directions.
 */
using AutoMapper;
using Brivitro.Model.Data.IgnoredObjects;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Mapper
{
    public class IgnoredObjectsMapper : Profile
    {
        public IgnoredObjectsMapper()
        {
            // ReverseMap adds the opposite map, using AutoMapper's default member-name matching.
            CreateMap<IgnoredObjects, IgnoredObjectsExtended>().ReverseMap();
        }
    }
}
