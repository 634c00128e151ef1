using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// Relation between a table-like object and the object its columns refer to (the primary side).
    /// </summary>
    public interface IRelation : IModel, ICloneable, ICustomFieldsContainer
    {
        string Name { get; }
        string Title { get; }
        string Description { get; }
        IModel PrimaryModel { get; }
        SharedObjectTypeEnum.ObjectType PrimaryModelType { get; }
    }
}
