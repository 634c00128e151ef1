namespace Brivitro.Model.Data.Domain
{
    public class DomainForMenuObject
    {
    }
}
