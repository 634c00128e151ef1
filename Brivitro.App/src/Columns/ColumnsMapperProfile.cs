/*
 * Configures AutoMapper to copy repository column rows into ColumnObject, setting PrimaryKey to
 * true only when the stored string equals "1".
 */
using AutoMapper;
using Brivitro.Model.Data.Tables.Columns;
using RepoModels = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Columns
{
    public class ColumnsMapperProfile : Profile
    {
        public ColumnsMapperProfile()
        {
            CreateMap<RepoModels.Columns, ColumnObject>()
                .ForMember(dest => dest.PrimaryKey, opt => opt.MapFrom(src => src.PrimaryKey == "1"));
        }
    }
}
