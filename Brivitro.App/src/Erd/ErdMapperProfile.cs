using System.Drawing;
using AutoMapper;
using Brivitro.App.Tools.ERD;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Erd
{
    /// <summary>
    /// Maps the diagram's nodes, node columns, links and post-its onto the repository's ERD rows,
    /// with the same conversions as the DB objects (NodeDBObject, LinkDBObject, PostItDBObject):
    /// colours as HTML strings, the post-it layer as an integer in PosZ, display flags with null as false.
    /// A missing Id maps to 0, the key's default, so the store generates the key on insert.
    /// </summary>
    public class ErdMapperProfile : Profile
    {
        public ErdMapperProfile()
        {
            CreateMap<Node, ErdNodes>()
                .ForMember(dest => dest.NodeId, opt => opt.MapFrom(src => src.Id ?? 0))
                .ForMember(dest => dest.AreaId, opt => opt.MapFrom(src => src.AreaId))
                .ForMember(dest => dest.TableId, opt => opt.MapFrom(src => src.TableId))
                .ForMember(dest => dest.PosX, opt => opt.MapFrom(src => src.Position.X))
                .ForMember(dest => dest.PosY, opt => opt.MapFrom(src => src.Position.Y))
                .ForMember(dest => dest.Width, opt => opt.MapFrom(src => src.Width))
                .ForMember(dest => dest.Color, opt => opt.MapFrom(src => ColorTranslator.ToHtml(src.Color)));

            CreateMap<NodeColumnDBObject, ErdNodesColumns>()
                .ForMember(dest => dest.NodeColumnId, opt => opt.MapFrom(src => src.NodeColumnId ?? 0))
                .ForMember(dest => dest.AreaId, opt => opt.MapFrom(src => src.AreaId))
                .ForMember(dest => dest.NodeId, opt => opt.MapFrom(src => src.NodeId))
                .ForMember(dest => dest.ColumnId, opt => opt.MapFrom(src => src.ColumnId));

            CreateMap<Link, ErdLinks>()
                .ForMember(dest => dest.AreaId, opt => opt.MapFrom(src => src.AreaId))
                .ForMember(dest => dest.RelationId, opt => opt.MapFrom(src => src.RelationId))
                .ForMember(dest => dest.ShowLabel, opt => opt.MapFrom(src => src.ShowTitle.GetValueOrDefault()))
                .ForMember(dest => dest.ShowJoinCondition, opt => opt.MapFrom(src => src.ShowJoinCondition.GetValueOrDefault()))
                .ForMember(dest => dest.Hidden, opt => opt.MapFrom(src => src.Hidden.GetValueOrDefault()))
                .ForMember(dest => dest.LinkStyle, opt => opt.MapFrom(src => LinkStyleEnum.TypeToString(src.LinkStyle)));

            CreateMap<PostIt, ErdPostIts>()
                .ForMember(dest => dest.PostItId, opt => opt.MapFrom(src => src.Id ?? 0))
                .ForMember(dest => dest.AreaId, opt => opt.MapFrom(src => src.AreaId))
                .ForMember(dest => dest.PosX, opt => opt.MapFrom(src => src.Position.X))
                .ForMember(dest => dest.PosY, opt => opt.MapFrom(src => src.Position.Y))
                .ForMember(dest => dest.PosZ, opt => opt.MapFrom(src => PostItLayerEnum.TypeToInt(src.Layer)))
                .ForMember(dest => dest.Color, opt => opt.MapFrom(src => ColorTranslator.ToHtml(src.Color)))
                .ForMember(dest => dest.Width, opt => opt.MapFrom(src => src.Width))
                .ForMember(dest => dest.Height, opt => opt.MapFrom(src => src.Height))
                .ForMember(dest => dest.Text, opt => opt.MapFrom(src => src.Text))
                .ForMember(dest => dest.TextPosition, opt => opt.MapFrom(src => PostItTextPositionEnum.TypeToString(src.TextPosition)));
        }
    }
}
