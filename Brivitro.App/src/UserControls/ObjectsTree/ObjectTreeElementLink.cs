/*
 * Turns an area or domain link row into a small JSON string holding the container id, its database
 * class and, for areas, the owning domain id, and rebuilds that record from such a string.
 */
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.Shared.Enums;
using System.Text.Json;

namespace Brivitro.App.UserControls.ObjectsTree
{
    internal class ObjectTreeElementLink
    {
        public int ContainerId { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? ContainerClass { get; set; }
        public int? ParentContainerId { get; set; }

        /// <summary>
        /// Keeps a public parameterless constructor so System.Text.Json can create the object when
        /// deserializing.
        /// </summary>
        public ObjectTreeElementLink()
        {
        }

        public ObjectTreeElementLink(AreaLinkRow areaLinkRow)
        {
            ContainerClass = areaLinkRow.DatabaseClass;
            // An area's parent is its domain; domain links leave ParentContainerId null.
            ParentContainerId = areaLinkRow.DomainId;
            ContainerId = areaLinkRow.Id;
        }

        public ObjectTreeElementLink(DomainLinkRow domainLinkRow)
        {
            ContainerClass = domainLinkRow.DatabaseClass;
            ContainerId = domainLinkRow.Id;
        }

        public string Serialize()
        {
            return System.Text.Json.JsonSerializer.Serialize(this);
        }

        public static ObjectTreeElementLink Deserialize(string serializedData)
        {
            // Uses default options like Serialize, so property names must match exactly; malformed
            // text throws JsonException.
            return System.Text.Json.JsonSerializer.Deserialize<ObjectTreeElementLink>(serializedData);
        }

        public static string GetSerialized(AreaLinkRow areaLinkRow)
        {
            var item = new ObjectTreeElementLink(areaLinkRow);
            return item.Serialize();
        }

        public static string GetSerialized(DomainLinkRow domainLinkRow)
        {
            var item = new ObjectTreeElementLink(domainLinkRow);
            return item.Serialize();
        }
    }
}
