using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// Base of the rows of the program's grids (areas, domains, lookups, procedures, reports ...):
    /// a BaseRow that knows the type of the object it stands for. Rows are what a new glossary
    /// term is made from and linked to.
    /// </summary>
    public class BasicRow : BaseRow, ISupportsCustomFields, ITermDraggable
    {
        /// <summary>
        /// The type of the object; rows of a fixed type override the getter.
        /// </summary>
        public virtual SharedObjectTypeEnum.ObjectType ObjectType { get; set; }

        public virtual SharedObjectTypeEnum.ObjectType? ObjectTypeValue => ObjectType;

        /// <summary>
        /// The type of the object the row is an element of (the table of a column, the procedure of a
        /// parameter); null for rows that stand for objects themselves.
        /// </summary>
        public virtual SharedObjectTypeEnum.ObjectType? ParentObjectType => null;

        /// <summary>
        /// What the suggested descriptions of the row are matched by: its name, or its title when
        /// it has no name.
        /// </summary>
        public virtual string IdentifierForSuggestedDescriptions
            => string.IsNullOrEmpty(Name) ? Title : Name;

        /// <summary>
        /// Only rows added by a user can be deleted; rows read from the source come back with the
        /// next import.
        /// </summary>
        public virtual bool CanBeDeleted()
        {
            return Source != UserTypeEnum.UserType.Database;
        }

        int ITermDraggable.Id => Id;

        string ITermDraggable.ObjectType => SharedObjectTypeEnum.TypeToString(ObjectType);

        string ITermDraggable.NameWithSchema => Name;

        string ITermDraggable.DatabaseTitle => null;
    }
}
