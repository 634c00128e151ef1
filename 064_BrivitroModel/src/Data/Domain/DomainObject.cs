namespace Brivitro.Model.Data.Domain
{
    public class DomainObject : DomainObjectWithoutDescription
    {
    }
}
