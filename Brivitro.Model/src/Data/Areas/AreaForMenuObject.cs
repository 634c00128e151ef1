/*
 * Holds one area as a navigation menu entry, loaded from a database reader. Its class, display
 * name, parent name and link node are derived from the stored fields rather than kept separately.
 * MatchesSearch filters entries by title, and Reload copies a freshly read area's stored fields
 * into this instance.
 */
using System;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Areas
{
    public class AreaForMenuObject : Progress.NavigationObjectWithProgress, IInitializable, IBaseMenuObject, IReloadableObject
    {
        /// <summary>
        /// Fills the properties from the current row of the reader.
        /// </summary>
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        public int Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public int DomainId { get; set; }
        public string DomainTitle { get; set; }
        public int? ParentAreaId { get; set; }
        public string DescriptionPlain { get; set; }
        public int? WorkflowStatusId { get; set; }

        /// <summary>
        /// The area's class, read from its domain's Type with the "_AREA" ending (BUSINESS gives BusinessArea); null when
        /// that names no known class.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass => SharedDatabaseClassEnum.StringToType(Type + "_AREA", true);

        /// <summary>
        /// Always Area, whatever the domain type.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.ObjectType.Area;
        public string DisplayName => Title;

        /// <summary>
        /// A link to the area's node in its domain, shown under its title.
        /// </summary>
        public OtherObjects.NodeForHyperLinkEdit ObjectNode => new OtherObjects.NodeForHyperLinkEdit(new OtherObjects.NodeData
        {
            Id = Id,
            Type = SharedObjectTypeEnum.ObjectType.Area,
            Class = DatabaseClass,
            ContainerId = DomainId,
            ContainerType = SharedObjectTypeEnum.ObjectType.Domain
        }, Title);
        /// <summary>
        /// The parent shown for an area is its domain's title, even when ParentAreaId is set.
        /// </summary>
        public string ParentName => DomainTitle;

        /// <summary>
        /// A null, empty or blank search never matches. A null DisplayName makes the lifted
        /// comparison false, so it does not match either. "ale" matches "Sales" in any case.
        /// </summary>
        public bool MatchesSearch(string searchString)
        {
            return !string.IsNullOrWhiteSpace(searchString)
                && DisplayName?.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// A reload from any other menu object type is ignored.
        /// </summary>
        public void Reload(IBaseMenuObject reloadedObject)
        {
            if (reloadedObject is not AreaForMenuObject area)
            {
                return;
            }

            // Only stored fields are copied; DatabaseClass, DisplayName, ObjectNode and ParentName
            // follow from them automatically.
            Id = area.Id;
            Type = area.Type;
            Title = area.Title;
            DomainId = area.DomainId;
            DomainTitle = area.DomainTitle;
            ParentAreaId = area.ParentAreaId;
            DescriptionPlain = area.DescriptionPlain;
            WorkflowStatusId = area.WorkflowStatusId;
        }
    }
}
