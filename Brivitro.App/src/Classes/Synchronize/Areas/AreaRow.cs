/*
 * Area fields used for synchronization, history saving and custom-field export. It can be filled
 * from an Area, from raw values or from an AreaObject, and only the AreaObject constructor sets up
 * custom fields. The interface members map to the base Id and Description.
 */
using System;
using System.Diagnostics;
using Brivitro.App.Tools.CustomFields;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Shared.Enums;


namespace Brivitro.App.Classes.Synchronize.Areas
{
    [DebuggerDisplay("{Title} ({Id})")]
    public class AreaRow : BasicRow, IHistorySaveable, IDescription, IExtendedSupportsCustomFieldsForExport
    {
        public bool IsSelected { get; set; }
        /// <summary>
        /// Type plus the "_AREA" suffix, which DatabaseClass parses into the class enum.
        /// </summary>
        private string FullType
                        => $"{this.Type}_AREA";
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass
                        => SharedDatabaseClassEnum.StringToType(this.FullType, true);

        public int DomainId { get; set; }
        public int? ParentAreaId { get; set; }
        public string Type { get; set; }
        public string DescriptionPlain { get; set; }
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Area;
        public override SharedObjectTypeEnum.ObjectType? ObjectTypeValue => ObjectType;

        public AreaRow(Area area)
        {
            this.Id = area.Id;
            this.DomainId = area.DomainId;
            this.ParentAreaId = area.ParentAreaId;
            this.Title = area.Title;
            this.Type = area.Type;
            this.Description = area.Description;
            this.DescriptionPlain = area.DescriptionPlain;
        }

        public AreaRow(int id, int domainId, int? parentAreaId, string title, string type, string description, string descriptionPlain)
        {
            this.Id = id;
            this.DomainId = domainId;
            this.ParentAreaId = parentAreaId;
            this.Title = title;
            this.Type = type;
            this.Description = description;
            this.DescriptionPlain = descriptionPlain;
        }

        /// <summary>
        /// When areaObject is null, the fields keep their defaults (Id 0). CustomFields is still
        /// created with that Id, and RetrieveCustomFields receives the same possibly null object.
        /// </summary>
        public AreaRow(AreaObject areaObject, CustomFieldsSupport customFieldsSupport = null)
        {
            if (areaObject != null)
            {
                Id = areaObject.Id;
                DomainId = areaObject.DomainId;
                ParentAreaId = areaObject.ParentAreaId;
                Title = areaObject.Title;
                Type = areaObject.Type;
                Description = areaObject.Description;
                DescriptionPlain = areaObject.DescriptionPlain;
            }
            // Created after the fields are assigned, because it takes this.ObjectType and this.Id.
            CustomFields = new CustomFieldContainer(this.ObjectType, this.Id, customFieldsSupport);
            CustomFields.RetrieveCustomFields(areaObject);
        }

        #region IHistorySaveable
        /// <summary>
        /// Explicit implementations return the base Id and Description.
        /// </summary>
        int IHistorySaveable.Id => Id;
        string IHistorySaveable.Description => Description;
        #endregion

        #region IDescription
        string IDescription.Description => Description;
        #endregion

        #region IExtendedSupportsCustomFieldsForExport
        int IExtendedSupportsCustomFieldsForExport.Id => Id;
        #endregion
    }
}
