/*
 * A selectable domain row for linking dialogs. Selection and an existing LinkId decide whether a
 * link is to be added or removed. AreaLinkRow reuses it for areas.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.Areas
{
    [System.Diagnostics.DebuggerDisplay("{Title} ({Id})")]
    public class DomainLinkRow : BasicRow, IDomainsAreasLinkSelectable
    {
        public bool IsSelected { get; set; }
        public int? LinkId { get; set; }
        public string Type { get; set; }
        public string DescriptionPlain { get; set; }

        /// <summary>
        /// A selected row without a link record is to be linked; a deselected row with one is to
        /// be unlinked.
        /// </summary>
        public bool IsForAdding => IsSelected && LinkId == null;
        public bool IsForRemoving => !IsSelected && LinkId != null;

        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Domain;
        public override SharedObjectTypeEnum.ObjectType? ObjectTypeValue => ObjectType;

        /// <summary>
        /// Virtual so that AreaLinkRow can parse an "_AREA" class instead.
        /// </summary>
        public virtual SharedDatabaseClassEnum.DatabaseClass? DatabaseClass
                        => SharedDatabaseClassEnum.StringToType($"{Type}_DOMAIN", true);

        public DomainLinkRow()
        {
        }

        public DomainLinkRow(DomainForMenuObject domain)
        {
            this.Id = domain.Id;
            this.Title = domain.Title;
            this.Type = domain.Type;
            this.DescriptionPlain = domain.DescriptionPlain;
        }

        /// <summary>
        /// Unlike the DomainForMenuObject constructor, this one leaves DescriptionPlain null.
        /// </summary>
        public DomainLinkRow(DomainObject domain)
        {
            this.Id = domain.Id;
            this.Title = domain.Title;
            this.Type = domain.Type;
        }

        /// <summary>
        /// The interface setter writes straight through to the base Id.
        /// </summary>
        int IDomainsAreasLinkSelectable.Id { get => Id; set => Id = value; }
    }
}
