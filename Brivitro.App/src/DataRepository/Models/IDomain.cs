/*
 * Domain model with a title, description, object type, database class and custom fields, together
 * with its domain links, its areas and one list for each kind of linked object.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IDomain : IModel, IObjectWithLinkedObjects, ICustomFieldsContainer
    {
        string Title { get; }
        string Description { get; }
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        SharedDatabaseClassEnum.DatabaseClass DatabaseClass { get; }

        IList<IDomainLink> DomainLinks { get; }

        IList<IArea> Areas { get; }
    }
}
