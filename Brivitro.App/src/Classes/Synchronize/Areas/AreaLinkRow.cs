/*
 * An area as a selectable link row. It reuses DomainLinkRow's selection and link state, but
 * reports the Area object type and a class string ending in "_AREA".
 */
using Brivitro.Model.Data.Areas;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.Classes.Synchronize.Areas
{
    public class AreaLinkRow : DomainLinkRow
    {
        public int DomainId { get; set; }
        public int? ParentAreaId { get; set; }

        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Area;
        public override SharedObjectTypeEnum.ObjectType? ObjectTypeValue => ObjectType;

        /// <summary>
        /// Overrides the "_DOMAIN" suffix used by the base class.
        /// </summary>
        public override SharedDatabaseClassEnum.DatabaseClass? DatabaseClass
                        => SharedDatabaseClassEnum.StringToType($"{Type}_AREA", true);

        public AreaLinkRow(AreaForMenuObject area)
        {
            this.Id = area.Id;
            this.DomainId = area.DomainId;
            this.ParentAreaId = area.ParentAreaId;
            this.Title = area.Title;
            this.Type = area.Type;
            this.DescriptionPlain = area.DescriptionPlain;
        }
    }
}
