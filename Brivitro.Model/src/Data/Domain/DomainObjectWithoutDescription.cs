namespace Brivitro.Model.Data.Domain
{
    public class DomainObjectWithoutDescription : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// The domain's class, read from its stored Type with the "_DOMAIN" ending (BUSINESS gives BusinessDomain); null
        /// when that names no known class.
        /// </summary>
        public Brivitro.Shared.Enums.SharedDatabaseClassEnum.DatabaseClass? Class => Brivitro.Shared.Enums.SharedDatabaseClassEnum.StringToType(Type + "_DOMAIN", true);
        public int WorkflowStatusId { get; set; }
    }
}
