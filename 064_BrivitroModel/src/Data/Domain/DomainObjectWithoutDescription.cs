namespace Brivitro.Model.Data.Domain
{
    public class DomainObjectWithoutDescription : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public Brivitro.Shared.Enums.SharedDatabaseClassEnum.DatabaseClass? Class { get; set; }
        public int WorkflowStatusId { get; set; }
    }
}
