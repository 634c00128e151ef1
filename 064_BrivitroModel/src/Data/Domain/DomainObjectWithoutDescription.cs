namespace Brivitro.Model.Data.Domain
{
    public class DomainObjectWithoutDescription
    {
        public int Id { get; set; }
    }
}
