using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Areas
{
    public class AreaObject : AreaObjectWithoutDescription, IInitializable, Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public int AreaId
        {
            get => Id;
            set => Id = value;
        }

        public AreaObject()
        {
        }

        /// <summary>
        /// A copy of an area placed in another domain or under another parent area with another
        /// title; the id is left for the caller to set once the copy is saved.
        /// </summary>
        public AreaObject(AreaObject source, int domainId, int? parentAreaId, string title)
        {
            DomainId = domainId;
            ParentAreaId = parentAreaId;
            Title = title;
            Name = source.Name;
            Type = source.Type;
            Description = source.Description;
            DescriptionPlain = source.DescriptionPlain;
            DescriptionSearch = source.DescriptionSearch;
            ErdShowTypes = source.ErdShowTypes;
            ErdShowNullable = source.ErdShowNullable;
            ErdLinkStyle = source.ErdLinkStyle;
            WorkflowStatusId = source.WorkflowStatusId;
            CustomFields = source.CustomFields;
        }
        /// <summary>
        /// The area's class, read from its domain's Type with the "_AREA" ending (BUSINESS gives BusinessArea); null when
        /// that names no known class.
        /// </summary>
        public Brivitro.Shared.Enums.SharedDatabaseClassEnum.DatabaseClass? DatabaseClass => Brivitro.Shared.Enums.SharedDatabaseClassEnum.StringToType(Type + "_AREA", true);
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
