/*
 * Area model combining an id, linked objects and custom fields with a title, description, ERD
 * string, object type and database class. Areas nest: AreaLinks holds IAreaLink entries, each
 * pointing to an IArea, and Areas holds the subareas.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Models
{
    public interface IArea : IModel, IObjectWithLinkedObjects, ICustomFieldsContainer
    {
        public string Title { get; }
        public string Description { get; }
        public string Erd { get; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; }
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass { get; }
        public System.Collections.Generic.IList<IAreaLink> AreaLinks { get; }

        /// <summary>
        /// List of subareas (and links to them).
        /// </summary>
        public System.Collections.Generic.IList<IArea> Areas { get; }
    }
}
