namespace Brivitro.Model.Data.Domain
{
    public class DomainForMenuObject : Progress.NavigationObjectWithProgress
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string DescriptionPlain { get; set; }
        public int WorkflowStatusId { get; set; }
    }
}
